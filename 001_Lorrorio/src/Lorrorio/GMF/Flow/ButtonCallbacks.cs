/*
 * Stores serializable settings for one button: a click event, and whether clicking it should also
 * close the dialog.
 */
using System;
using UnityEngine.UI;

namespace Lorrorio.GMF.Flow
{
	[Serializable]
	public sealed class ButtonCallbacks
	{
		[UnityEngine.SerializeField]
		private bool _closeDialogOnClick = true;
		[UnityEngine.SerializeField]
		private Button.ButtonClickedEvent _onClick = new Button.ButtonClickedEvent();

		public bool CloseDialogOnClick
		{
			get { return _closeDialogOnClick; }
			set { _closeDialogOnClick = value; }
		}

		public Button.ButtonClickedEvent OnClick
		{
			get { return _onClick; }
			set { _onClick = value; }
		}
	}
}
