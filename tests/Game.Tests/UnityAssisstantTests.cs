/*
 * Runs Lua through an XLua environment that reaches UnityAssisstant by its CS.UnityAssisstant
 * name, and checks the Unity objects it changes.
 */
using System;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    // The UI helper UnityAssisstant as the game reaches it: Lua scripts call it through its generated
    // wrapper (UnityAssisstantWrap).
    [Collection("Engine")]
    public class UnityAssisstantTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a fresh LuaEnv that
        /// is disposed after it.
        /// </summary>
        readonly LuaEnv luaEnv = new LuaEnv();

        public void Dispose()
        {
            luaEnv.Dispose();
        }

        [Fact]
        public void LuaJoinsAModelUnderATargetAndDestroysIt()
        {
            GameObject target = new GameObject("Target");
            GameObject model = new GameObject("Model");
            model.transform.localPosition = new Vector3(5f, 6f, 7f);
            luaEnv.Global.Set("target", target);
            luaEnv.Global.Set("model", model);

            object[] results = luaEnv.DoString(@"
                CS.UnityAssisstant.JionTransform(model, target)
                return CS.UnityAssisstant.Destroy(model)
            ", "UnityAssisstant");

            Assert.Same(target.transform, model.transform.parent);
            // Joining resets the local position from 5, 6, 7 to zero, and Destroy's Lua result
            // comes back as null.
            Assert.Equal(Vector3.zero, model.transform.localPosition);
            Assert.Null(results[0]);
        }
    }
}
