/*
 * Checks only that the UnityEngine assembly resolves and loads for tests.
 */
using System.IO;
using Xunit;

namespace Game.Tests
{
    public class BuildTests
    {
        [Fact]
        public void GameAssemblyLoads()
        {
            Assert.NotNull(typeof(UnityEngine.Object).Assembly);
        }
    }
}
