using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The engine's state is global, as in Unity: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// A fresh host per test: no objects, a new persistentDataPath, and the log kept in Logs.
    /// </summary>
    public abstract class HostTest : IDisposable
    {
        protected readonly List<string> Logs = new List<string>();
        private readonly Application.LogCallback _onLog;

        protected HostTest()
        {
            UnityHost.Clear();
            Application.persistentDataPath = Directory.CreateTempSubdirectory("game-tests-").FullName;
            _onLog = (message, stackTrace, type) => { lock (Logs) Logs.Add(type + ": " + message); };
            Application.logMessageReceived += _onLog;
        }

        public virtual void Dispose()
        {
            Application.logMessageReceived -= _onLog;
            UnityHost.Clear();
        }

        protected static T Add<T>(string name = "object") where T : Component
        {
            return new GameObject(name).AddComponent<T>();
        }
    }
}
