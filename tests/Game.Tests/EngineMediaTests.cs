/*
 * Builds a mesh object with an opaque red material, hides it through SceneNodeHiddenController and
 * steps the frame loop to watch it fade out and come back. EngineHost.Reset in the constructor
 * clears frame state left by other tests in the shared Engine collection.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The engine stand-in's renderer rules, driven by the frame loop through the game's own scripts.
    [Collection("Engine")]
    public class EngineMediaTests
    {
        public EngineMediaTests()
        {
            EngineHost.Reset();
        }

        [Fact]
        public void SceneNodeHiddenControllerFadesMaterialsOutAndBack()
        {
            GameObject node = new GameObject("Blocker");
            MeshRenderer renderer = node.AddComponent<MeshRenderer>();
            Material asset = new Material(Shader.Find("Diffuse"));
            asset.color = new Color(1f, 0f, 0f, 1f);
            renderer.sharedMaterial = asset;
            SceneNodeHiddenController hider = node.AddComponent<SceneNodeHiddenController>();
            hider.mMeshRenders = new MeshRenderer[] { renderer };
            EngineHost.RunFrame();

            hider.Hidden();
            EngineHost.RunFor(0.3f);
            // materials hands back the renderer's own copy, so the fade is seen there while the
            // shared asset keeps alpha 1.
            Material instance = renderer.materials[0];
            Assert.False(renderer.enabled);
            Assert.Equal("Transparent/Diffuse", instance.shader.name);
            Assert.Equal(0f, instance.color.a);
            Assert.Equal(1f, asset.color.a);

            EngineHost.RunFor(1f);
            Assert.True(renderer.enabled);
            Assert.Equal("Diffuse", instance.shader.name);
            Assert.Equal(new Color(1f, 0f, 0f, 1f), instance.color);
            // Once the object is shown again, the controller switches itself off.
            Assert.False(hider.enabled);
        }
    }
}
