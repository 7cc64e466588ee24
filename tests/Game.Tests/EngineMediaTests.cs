using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The engine stand-in's renderer, camera, physics and WWW rules, driven by the frame loop.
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
            Material instance = renderer.materials[0];
            Assert.False(renderer.enabled);
            Assert.Equal("Transparent/Diffuse", instance.shader.name);
            Assert.Equal(0f, instance.color.a);
            Assert.Equal(1f, asset.color.a);

            EngineHost.RunFor(1f);
            Assert.True(renderer.enabled);
            Assert.Equal("Diffuse", instance.shader.name);
            Assert.Equal(new Color(1f, 0f, 0f, 1f), instance.color);
            Assert.False(hider.enabled);
        }

        [Fact]
        public void CameraProjectionRoundTripsAndCentresItsAxis()
        {
            GameObject go = new GameObject("Main Camera");
            go.tag = "MainCamera";
            Camera camera = go.AddComponent<Camera>();
            go.transform.position = new Vector3(1f, 2f, -10f);
            go.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
            Assert.Same(camera, Camera.main);

            Vector3 ahead = go.transform.position + go.transform.forward * 7f;
            Vector3 centre = camera.WorldToScreenPoint(ahead);
            Assert.Equal(Screen.width / 2f, centre.x, 3);
            Assert.Equal(Screen.height / 2f, centre.y, 3);
            Assert.Equal(7f, centre.z, 3);

            Vector3 world = new Vector3(3f, -1f, 4f);
            Vector3 back = camera.ScreenToWorldPoint(camera.WorldToScreenPoint(world));
            Assert.True(Vector3.Distance(world, back) < 1e-3f);

            Ray ray = camera.ScreenPointToRay(camera.WorldToScreenPoint(world));
            Vector3 toWorld = (world - ray.origin).normalized;
            Assert.True(Vector3.Dot(toWorld, ray.direction) > 0.9999f);
        }

        [Fact]
        public void RaycastHitsAnEnabledBoxOnTheMaskAndMissesADisabledOne()
        {
            GameObject ground = new GameObject("Ground");
            ground.layer = 8;
            ground.transform.position = new Vector3(0f, -1f, 0f);
            BoxCollider box = ground.AddComponent<BoxCollider>();
            box.size = new Vector3(10f, 2f, 10f);

            RaycastHit hit;
            Assert.True(Physics.Raycast(new Vector3(2f, 50f, 2f), Vector3.down, out hit, float.PositiveInfinity, 1 << 8));
            Assert.Same(box, hit.collider);
            Assert.Equal(0f, hit.point.y, 4);
            Assert.Equal(50f, hit.distance, 4);
            Assert.Equal(Vector3.up, hit.normal);

            Assert.False(Physics.Raycast(new Vector3(2f, 50f, 2f), Vector3.down, out hit, float.PositiveInfinity, 1 << 9));
            Assert.False(Physics.Raycast(new Vector3(20f, 50f, 2f), Vector3.down, out hit, float.PositiveInfinity, -1));
            box.enabled = false;
            Assert.False(Physics.Raycast(new Vector3(2f, 50f, 2f), Vector3.down, out hit, float.PositiveInfinity, -1));
        }

        private class FileReader : MonoBehaviour
        {
            public string Text;

            public IEnumerator Read(string url)
            {
                WWW www = new WWW(url);
                yield return www;
                Text = www.error ?? www.text;
            }
        }

        [Fact]
        public void WwwReadsAFileUrlInACoroutine()
        {
            string path = Path.Combine(Path.GetTempPath(), "engine-media-" + Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, "\uFEFF<resupdate/>");
            try
            {
                FileReader reader = new GameObject("Reader").AddComponent<FileReader>();
                reader.StartCoroutine(reader.Read(new System.Uri(path).AbsoluteUri));
                EngineHost.RunFrames(2);
                Assert.Equal("<resupdate/>", reader.Text);

                reader.StartCoroutine(reader.Read(new System.Uri(path + ".missing").AbsoluteUri));
                EngineHost.RunFrames(2);
                Assert.StartsWith("Couldn't open file", reader.Text);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
