// Stand-in for the PlayMaker state-machine runtime: the named variables an FSM and its actions share.
using UnityEngine;

namespace HutongGames.PlayMaker
{
    /// <summary>The variable kinds the actions name.</summary>
    public enum VariableType
    {
        Unknown = -1,
        Float,
        Int,
        Bool,
        GameObject,
        String,
        /// <summary>
        /// Object takes the value 5 here, right after String; PlayMaker's own enum puts the
        /// Vector2, Vector3, Color, Rect, Material, Texture and Quaternion kinds between String and
        /// Object, so the two enums give Object different numbers.
        /// </summary>
        Object,
    }

    /// <summary>
    /// A value an action reads or writes. With UseVariable and a Name it stands for the FSM's (or the
    /// globals') variable of that name, which the FSM binds when it starts; UseVariable with no name is
    /// "None": the action's input was left unset.
    /// </summary>
    public abstract class NamedVariable
    {
        public string Name { get; set; }
        public bool UseVariable { get; set; }
        public bool IsNone { get { return UseVariable && string.IsNullOrEmpty(Name); } }

        protected NamedVariable() { Name = string.Empty; }

        protected NamedVariable(string name)
        {
            Name = name ?? string.Empty;
            UseVariable = Name.Length > 0;
        }

        protected NamedVariable(NamedVariable source)
        {
            Name = source.Name;
            UseVariable = source.UseVariable;
        }
    }

    public class FsmFloat : NamedVariable
    {
        public float Value { get; set; }
        public FsmFloat() { }
        public FsmFloat(string name) : base(name) { }
        public FsmFloat(FsmFloat source) : base(source) { Value = source.Value; }
        public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
    }

    public class FsmInt : NamedVariable
    {
        public int Value { get; set; }
        public FsmInt() { }
        public FsmInt(string name) : base(name) { }
        public FsmInt(FsmInt source) : base(source) { Value = source.Value; }
        public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
    }

    public class FsmBool : NamedVariable
    {
        public bool Value { get; set; }
        public FsmBool() { }
        public FsmBool(string name) : base(name) { }
        public FsmBool(FsmBool source) : base(source) { Value = source.Value; }
        public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
    }

    public class FsmString : NamedVariable
    {
        public string Value { get; set; } = string.Empty;
        public FsmString() { }
        public FsmString(string name) : base(name) { }
        public FsmString(FsmString source) : base(source) { Value = source.Value; }
        public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
    }

    public class FsmVector2 : NamedVariable
    {
        public Vector2 Value { get; set; }
        public FsmVector2() { }
        public FsmVector2(string name) : base(name) { }
        public FsmVector2(FsmVector2 source) : base(source) { Value = source.Value; }
        public static implicit operator FsmVector2(Vector2 value) { return new FsmVector2 { Value = value }; }
    }

    public class FsmVector3 : NamedVariable
    {
        public Vector3 Value { get; set; }
        public FsmVector3() { }
        public FsmVector3(string name) : base(name) { }
        public FsmVector3(FsmVector3 source) : base(source) { Value = source.Value; }
        public static implicit operator FsmVector3(Vector3 value) { return new FsmVector3 { Value = value }; }
    }

    public class FsmQuaternion : NamedVariable
    {
        public Quaternion Value { get; set; }
        public FsmQuaternion() { }
        public FsmQuaternion(string name) : base(name) { }
        public static implicit operator FsmQuaternion(Quaternion value) { return new FsmQuaternion { Value = value }; }
    }

    public class FsmColor : NamedVariable
    {
        public Color Value { get; set; }
        public FsmColor() { }
        public FsmColor(string name) : base(name) { }
        public FsmColor(FsmColor source) : base(source) { Value = source.Value; }
        public static implicit operator FsmColor(Color value) { return new FsmColor { Value = value }; }
    }

    public class FsmGameObject : NamedVariable
    {
        public GameObject Value { get; set; }
        public FsmGameObject() { }
        public FsmGameObject(string name) : base(name) { }
        public static implicit operator FsmGameObject(GameObject value) { return new FsmGameObject { Value = value }; }
    }

    public class FsmObject : NamedVariable
    {
        public Object Value { get; set; }
        public FsmObject() { }
        public FsmObject(string name) : base(name) { }
    }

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

    /// <summary>An array variable of one element type; the values sit in the array of that type.</summary>
    public class FsmArray : NamedVariable
    {
        public VariableType ElementType { get; set; }
        public int[] intValues { get; set; }
        public float[] floatValues { get; set; }
        public bool[] boolValues { get; set; }
        public string[] stringValues { get; set; }

        public FsmArray() { }
        public FsmArray(string name) : base(name) { }

        /// <summary>Empties the array, keeping its element type.</summary>
        public void Reset()
        {
            intValues = new int[0];
            floatValues = new float[0];
            boolValues = new bool[0];
            stringValues = new string[0];
        }
    }

    /// <summary>An action parameter whose type is chosen when the action is set up.</summary>
    public class FsmVar
    {
        public bool useVariable;
        public VariableType Type;
    }

    public enum OwnerDefaultOption
    {
        UseOwner,
        SpecifyGameObject,
    }

    /// <summary>A GameObject input that is either the FSM's own GameObject or a given one.</summary>
    public class FsmOwnerDefault
    {
        public OwnerDefaultOption OwnerOption;
        public FsmGameObject GameObject;
    }
}
