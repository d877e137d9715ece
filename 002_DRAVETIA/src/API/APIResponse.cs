namespace DRAVETIA.API
{
	/// <summary>
	/// A finished request: its status code, and its data on success or its error otherwise.
	/// </summary>
	public class APIResponse<TData, TError>
	{
		public long Code { get; private set; }
		public TData Data { get; private set; }
		public TError Error { get; private set; }
		public bool IsSuccess { get; private set; }
		public bool IsError { get; private set; }
		public bool IsDone { get { return IsSuccess || IsError; } }

		public static APIResponse<TData, TError> CreateSuccess(long code, TData data)
		{
			return new APIResponse<TData, TError>() { Code = code, Data = data, IsSuccess = true };
		}

		public static APIResponse<TData, TError> CreateError(long code, TError error)
		{
			return new APIResponse<TData, TError>() { Code = code, Error = error, IsError = true };
		}
	}
}
