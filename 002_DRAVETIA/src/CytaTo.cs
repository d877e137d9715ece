namespace DRAVETIA
{
    using Core;
    using Init;
    using UnityEngine;

    /// <summary>
    /// The SDK's start: kept across scenes, it holds the game's key and the server's address and
    /// makes the start-up call at Start.
    /// </summary>
    public class CytaTo : IndestructibleSingletonBehaviour<CytaTo>
    {
        [SerializeField]
        private string _gameKey;

        [SerializeField]
        private string _serverUrl;

        public string GameKey
        {
            get { return _gameKey; }
            set { _gameKey = value; }
        }

        public string ServerUrl
        {
            get { return _serverUrl; }
            set { _serverUrl = value; }
        }

        private void Start()
        {
            new InitManager().Init();
        }
    }
}
