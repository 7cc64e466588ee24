// Stand-in for the PlayMaker state-machine runtime: the variables one FSM (or the globals) holds, by type.
using System;
using System.Reflection;

namespace HutongGames.PlayMaker
{
    public class FsmVariables
    {
        public FsmFloat[] FloatVariables { get; set; } = new FsmFloat[0];
        public FsmInt[] IntVariables { get; set; } = new FsmInt[0];
        public FsmBool[] BoolVariables { get; set; } = new FsmBool[0];
        public FsmString[] StringVariables { get; set; } = new FsmString[0];
        public FsmVector2[] Vector2Variables { get; set; } = new FsmVector2[0];
        public FsmVector3[] Vector3Variables { get; set; } = new FsmVector3[0];
        public FsmColor[] ColorVariables { get; set; } = new FsmColor[0];
        public FsmQuaternion[] QuaternionVariables { get; set; } = new FsmQuaternion[0];
        public FsmGameObject[] GameObjectVariables { get; set; } = new FsmGameObject[0];
        public FsmObject[] ObjectVariables { get; set; } = new FsmObject[0];
        public FsmRect[] RectVariables { get; set; } = new FsmRect[0];
        public FsmMaterial[] MaterialVariables { get; set; } = new FsmMaterial[0];
        public FsmTexture[] TextureVariables { get; set; } = new FsmTexture[0];
        /// <summary>
        /// There is no EnumVariables array here, so an FsmEnum can't be held or found, unlike
        /// PlayMaker's FsmVariables.
        /// </summary>
        public FsmArray[] ArrayVariables { get; set; } = new FsmArray[0];

        static T Find<T>(T[] variables, string name) where T : NamedVariable
        {
            if (variables == null)
                return null;
            foreach (T variable in variables)
                if (variable != null && variable.Name == name)
                    return variable;
            return null;
        }

        public FsmFloat FindFsmFloat(string name) { return Find(FloatVariables, name); }
        public FsmInt FindFsmInt(string name) { return Find(IntVariables, name); }
        public FsmBool FindFsmBool(string name) { return Find(BoolVariables, name); }
        public FsmString FindFsmString(string name) { return Find(StringVariables, name); }
        public FsmVector2 FindFsmVector2(string name) { return Find(Vector2Variables, name); }
        public FsmVector3 FindFsmVector3(string name) { return Find(Vector3Variables, name); }
        public FsmColor FindFsmColor(string name) { return Find(ColorVariables, name); }
        public FsmQuaternion FindFsmQuaternion(string name) { return Find(QuaternionVariables, name); }
        public FsmGameObject FindFsmGameObject(string name) { return Find(GameObjectVariables, name); }
        public FsmObject FindFsmObject(string name) { return Find(ObjectVariables, name); }
        public FsmRect FindFsmRect(string name) { return Find(RectVariables, name); }
        public FsmMaterial FindFsmMaterial(string name) { return Find(MaterialVariables, name); }
        public FsmTexture FindFsmTexture(string name) { return Find(TextureVariables, name); }
        public FsmArray FindFsmArray(string name) { return Find(ArrayVariables, name); }

        /// <summary>The variable of the given type and name, or null: looked up in the array of that type.</summary>
        internal NamedVariable Find(Type type, string name)
        {
            foreach (PropertyInfo property in GetType().GetProperties())
                if (property.PropertyType.GetElementType() == type)
                    return Find((NamedVariable[])property.GetValue(this), name);
            return null;
        }
    }
}
