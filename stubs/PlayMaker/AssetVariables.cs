// Stand-in for the PlayMaker state-machine runtime: the variables holding engine assets (rects, materials,
// textures, curves).
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public class FsmRect : NamedVariable
    {
        public Rect Value { get; set; }
        public FsmRect() { }
        public FsmRect(string name) : base(name) { }
    }

    public class FsmMaterial : NamedVariable
    {
        public Material Value { get; set; }
        public FsmMaterial() { }
        public FsmMaterial(string name) : base(name) { }
    }

    public class FsmTexture : NamedVariable
    {
        public Texture Value { get; set; }
        public FsmTexture() { }
        public FsmTexture(string name) : base(name) { }
    }

    public class FsmAnimationCurve
    {
        public AnimationCurve curve;
    }

    public partial class FsmVariables
    {
        public FsmRect[] RectVariables { get; set; } = new FsmRect[0];
        public FsmMaterial[] MaterialVariables { get; set; } = new FsmMaterial[0];
        public FsmTexture[] TextureVariables { get; set; } = new FsmTexture[0];

        public FsmRect FindFsmRect(string name) { return Find(RectVariables, name); }
        public FsmMaterial FindFsmMaterial(string name) { return Find(MaterialVariables, name); }
        public FsmTexture FindFsmTexture(string name) { return Find(TextureVariables, name); }
    }
}
