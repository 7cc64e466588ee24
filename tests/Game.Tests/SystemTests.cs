// Tests of the game's own system classes as the game's code uses them: the HayUtil.Debug switches
// that GameStart sets, seen through the game's object pool reporting a null discard.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class SystemTests : IDisposable
    {
        readonly List<(string text, LogType type)> logs = new List<(string, LogType)>();

        public SystemTests()
        {
            Application.logMessageReceived += OnLog;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            HayUtil.Debug.GlobalEnableLog = true;
            HayUtil.Debug.EnableError = true;
            HayUtil.Debug.EnableLog = true;
            HayUtil.Debug.EnableWarning = true;
        }

        void OnLog(string condition, string stackTrace, LogType type) => logs.Add((condition, type));

        class PooledThing { }

        [Fact]
        public void PoolReportsNullDiscardOnlyWhileErrorsAreEnabled()
        {
            // GameStart's settings: errors on, ordinary logs off.
            HayUtil.Debug.GlobalEnableLog = true;
            HayUtil.Debug.EnableError = true;
            HayUtil.Debug.EnableLog = false;
            CSharpBasicObjectPool<PooledThing>.Discard(null);
            Assert.Contains(logs, l => l.type == LogType.Error && l.text.Contains("Discard Instance Is NULL"));

            // The global switch silences every level.
            logs.Clear();
            HayUtil.Debug.GlobalEnableLog = false;
            CSharpBasicObjectPool<PooledThing>.Discard(null);
            Assert.Empty(logs);
        }
    }
}
