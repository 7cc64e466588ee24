// Stand-in for the PlayMaker state-machine runtime: FSM assets, which the repo doesn't hold, read from text.
// The FSMs of a prefab's PlayMakerFSM components sit beside its layout, in Resources/<prefab path>.fsm.txt
// under the data root (Launcher/Resources in the repo). A line each, blanks between the words:
//   # ...                  a comment (blank lines are skipped too)
//   fsm CHILD [NAME]       starts an FSM: the one of the PlayMakerFSM at CHILD ("." the prefab's root); the
//                          n-th "fsm" line naming a child goes to its n-th PlayMakerFSM
//   var TYPE NAME [VALUE]  a variable with its start value; TYPE: float int bool string vector2 vector3 color
//                          quaternion gameobject object rect material texture array (an array takes no value)
//   start STATE            the start state (else the first state)
//   global EVENT STATE     a transition taken from any state
//   state NAME             starts a state
//   action TYPE            an action of the state: a class of HutongGames.PlayMaker.Actions (or any
//                          FsmStateAction) by name; Reset() gives its defaults, an input it leaves unset is None
//   FIELD = VALUE          sets a public field of the last action: a value (numbers, true/false, an enum's name,
//                          x,y,z for vectors, an event's name, a child path from the root for a GameObject,
//                          "owner" for an owner-default), or $VAR to bind it to the variable VAR (the FSM's,
//                          else the globals'); an array's values are separated by " | "
//   on EVENT STATE         a transition of the state; FINISHED is sent when all its actions have finished
// A PlayMakerFSM of a laid-out prefab learns the file and its place in it when the prefab is loaded
// (IPrefabData), and each instance builds its own FSM from the text when it wakes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public static class FsmText
    {
        public const string Extension = ".fsm.txt";

        static readonly Dictionary<string, string[]> s_files = new Dictionary<string, string[]>();
        static readonly Dictionary<string, Type> s_actions = new Dictionary<string, Type>();

        static readonly Dictionary<string, Type> s_variableTypes = new Dictionary<string, Type>
        {
            { "float", typeof(FsmFloat) }, { "int", typeof(FsmInt) }, { "bool", typeof(FsmBool) },
            { "string", typeof(FsmString) }, { "vector2", typeof(FsmVector2) }, { "vector3", typeof(FsmVector3) },
            { "color", typeof(FsmColor) }, { "quaternion", typeof(FsmQuaternion) }, { "gameobject", typeof(FsmGameObject) },
            { "object", typeof(FsmObject) }, { "rect", typeof(FsmRect) }, { "material", typeof(FsmMaterial) },
            { "texture", typeof(FsmTexture) }, { "array", typeof(FsmArray) },
        };

        /// <summary>The FSM file of a prefab, or null when it has none.</summary>
        public static string FileOf(string prefabPath)
        {
            string file = Path.Combine(Application.dataPath, "Resources", prefabPath + Extension);
            return File.Exists(file) ? file : null;
        }

        /// <summary>True when the file has an FSM for the index-th PlayMakerFSM at the child path.</summary>
        public static bool Has(string file, string child, int index)
        {
            return Find(Lines(file), child, index) >= 0;
        }

        static string[] Lines(string file)
        {
            string[] lines;
            if (!s_files.TryGetValue(file, out lines))
                s_files[file] = lines = File.ReadAllLines(file);
            return lines;
        }

        // The line of the index-th "fsm CHILD" header for the child, or -1.
        static int Find(string[] lines, string child, int index)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                string[] words = Words(lines[i]);
                if (words.Length >= 2 && words[0] == "fsm" && words[1] == child && index-- == 0)
                    return i;
            }
            return -1;
        }

        static string[] Words(string line)
        {
            string trimmed = line.Trim();
            if (trimmed.Length == 0 || trimmed.StartsWith("#"))
                return new string[0];
            return trimmed.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Builds the FSM of the index-th PlayMakerFSM at the child path from the file; GameObject values
        /// are found under root. A fault in the text throws, naming the file and line.
        /// </summary>
        public static Fsm Load(string file, string child, int index, GameObject root)
        {
            string[] lines = Lines(file);
            int at = Find(lines, child, index);
            if (at < 0)
                return null;
            string[] header = Words(lines[at]);
            Fsm fsm = new Fsm { Name = header.Length > 2 ? string.Join(" ", header, 2, header.Length - 2) : "FSM" };
            var variables = new Dictionary<Type, List<NamedVariable>>();
            var states = new List<FsmState>();
            var globals = new List<FsmTransition>();
            FsmState state = null;
            List<FsmStateAction> actions = null;
            List<FsmTransition> transitions = null;
            FsmStateAction action = null;
            for (int i = at + 1; i < lines.Length; i++)
            {
                string[] words = Words(lines[i]);
                if (words.Length == 0)
                    continue;
                if (words[0] == "fsm")
                    break;
                try
                {
                    switch (words[0])
                    {
                        case "var":
                            Need(words, 3);
                            Type type;
                            if (!s_variableTypes.TryGetValue(words[1], out type))
                                throw new FormatException("no variable type " + words[1]);
                            NamedVariable variable = (NamedVariable)Activator.CreateInstance(type, words[2]);
                            if (words.Length > 3)
                                SetValue(variable, Rest(lines[i], 3), root);
                            if (!variables.ContainsKey(type))
                                variables[type] = new List<NamedVariable>();
                            variables[type].Add(variable);
                            fsm.Variables = Collect(variables);
                            break;
                        case "start":
                            Need(words, 2);
                            fsm.StartState = words[1];
                            break;
                        case "global":
                            Need(words, 3);
                            globals.Add(new FsmTransition { FsmEvent = new FsmEvent(words[1]), ToState = words[2] });
                            break;
                        case "state":
                            Need(words, 2);
                            if (state != null)
                                Close(state, actions, transitions);
                            state = new FsmState { Name = words[1] };
                            states.Add(state);
                            actions = new List<FsmStateAction>();
                            transitions = new List<FsmTransition>();
                            action = null;
                            break;
                        case "action":
                            Need(words, 2);
                            if (state == null)
                                throw new FormatException("an action outside a state");
                            if (action != null)
                                FillUnset(action);
                            action = (FsmStateAction)Activator.CreateInstance(ActionType(words[1]));
                            action.Reset();
                            actions.Add(action);
                            break;
                        case "on":
                            Need(words, 3);
                            if (state == null)
                                throw new FormatException("a transition outside a state");
                            transitions.Add(new FsmTransition { FsmEvent = new FsmEvent(words[1]), ToState = words[2] });
                            break;
                        default:
                            int eq = lines[i].IndexOf('=');
                            if (eq < 0 || action == null)
                                throw new FormatException("not a line of an FSM");
                            SetField(action, lines[i].Substring(0, eq).Trim(), lines[i].Substring(eq + 1).Trim(), fsm.Variables, root);
                            break;
                    }
                }
                catch (Exception e) when (e is FormatException || e is MissingMemberException || e is ArgumentException || e is OverflowException)
                {
                    throw new FormatException(file + ":" + (i + 1) + ": " + e.Message, e);
                }
            }
            if (state != null)
                Close(state, actions, transitions);
            fsm.States = states.ToArray();
            fsm.GlobalTransitions = globals.ToArray();
            return fsm;
        }

        static void Need(string[] words, int count)
        {
            if (words.Length < count)
                throw new FormatException("\"" + words[0] + "\" wants " + (count - 1) + " words");
        }

        // The line's text after its first n words.
        static string Rest(string line, int n)
        {
            string rest = line.Trim();
            for (int k = 0; k < n; k++)
            {
                int blank = rest.IndexOfAny(new[] { ' ', '\t' });
                rest = blank < 0 ? string.Empty : rest.Substring(blank).TrimStart();
            }
            return rest;
        }

        static void Close(FsmState state, List<FsmStateAction> actions, List<FsmTransition> transitions)
        {
            if (actions.Count > 0)
                FillUnset(actions[actions.Count - 1]);
            state.Actions = actions.ToArray();
            state.Transitions = transitions.ToArray();
        }

        static FsmVariables Collect(Dictionary<Type, List<NamedVariable>> variables)
        {
            FsmVariables result = new FsmVariables();
            foreach (PropertyInfo property in typeof(FsmVariables).GetProperties())
            {
                List<NamedVariable> list;
                Type element = property.PropertyType.GetElementType();
                if (element == null || !variables.TryGetValue(element, out list))
                    continue;
                Array array = Array.CreateInstance(element, list.Count);
                for (int k = 0; k < list.Count; k++)
                    array.SetValue(list[k], k);
                property.SetValue(result, array);
            }
            return result;
        }

        static Type ActionType(string name)
        {
            Type found;
            if (s_actions.TryGetValue(name, out found))
                return found;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = assembly.GetType("HutongGames.PlayMaker.Actions." + name) ?? assembly.GetType(name);
                if (t != null && typeof(FsmStateAction).IsAssignableFrom(t) && !t.IsAbstract)
                {
                    found = t;
                    break;
                }
            }
            if (found == null)
                throw new FormatException("no action " + name);
            return s_actions[name] = found;
        }

        static void SetField(FsmStateAction action, string name, string text, FsmVariables variables, GameObject root)
        {
            FieldInfo field = action.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance);
            if (field == null)
                throw new MissingMemberException(action.GetType().Name + " has no field " + name);
            Type type = field.FieldType;
            if (type.IsArray)
            {
                string[] items = text.Split('|');
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int k = 0; k < items.Length; k++)
                    array.SetValue(Value(type.GetElementType(), items[k].Trim(), variables, root), k);
                field.SetValue(action, array);
            }
            else
                field.SetValue(action, Value(type, text, variables, root));
        }

        static object Value(Type type, string text, FsmVariables variables, GameObject root)
        {
            if (typeof(NamedVariable).IsAssignableFrom(type))
            {
                if (text.StartsWith("$"))
                {
                    string name = text.Substring(1);
                    return variables.Find(type, name) ?? Activator.CreateInstance(type, name);
                }
                NamedVariable variable = (NamedVariable)Activator.CreateInstance(type);
                SetValue(variable, text, root);
                return variable;
            }
            if (type == typeof(FsmEvent))
                return new FsmEvent(text);
            if (type == typeof(FsmOwnerDefault))
            {
                if (text == "owner")
                    return new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.UseOwner, GameObject = None<FsmGameObject>() };
                return new FsmOwnerDefault
                {
                    OwnerOption = OwnerDefaultOption.SpecifyGameObject,
                    GameObject = (FsmGameObject)Value(typeof(FsmGameObject), text, variables, root),
                };
            }
            return Plain(type, text, root);
        }

        static void SetValue(NamedVariable variable, string text, GameObject root)
        {
            PropertyInfo value = variable.GetType().GetProperty("Value");
            if (value == null)
                throw new FormatException(variable.GetType().Name + " takes no value");
            value.SetValue(variable, Plain(value.PropertyType, text, root));
        }

        static object Plain(Type type, string text, GameObject root)
        {
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(bool))
                return bool.Parse(text);
            if (type == typeof(GameObject))
            {
                Transform found = root == null ? null : text == "." ? root.transform : root.transform.Find(text);
                if (found == null)
                    throw new FormatException("no object " + text);
                return found.gameObject;
            }
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Color) || type == typeof(Quaternion))
            {
                string[] parts = text.Split(',');
                float[] v = new float[4];
                for (int k = 0; k < parts.Length && k < 4; k++)
                    v[k] = float.Parse(parts[k], CultureInfo.InvariantCulture);
                if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
                if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
                if (type == typeof(Vector4)) return new Vector4(v[0], v[1], v[2], v[3]);
                if (type == typeof(Color)) return new Color(v[0], v[1], v[2], parts.Length > 3 ? v[3] : 1f);
                return new Quaternion(v[0], v[1], v[2], v[3]);
            }
            if (type.IsPrimitive)
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            throw new FormatException("no text form for a " + type.Name);
        }

        static T None<T>() where T : NamedVariable, new()
        {
            return new T { UseVariable = true };
        }

        // Inputs the action's text and Reset() left unset are None, as PlayMaker keeps them; arrays are empty.
        static void FillUnset(FsmStateAction action)
        {
            foreach (FieldInfo field in action.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.IsInitOnly || field.GetValue(action) != null)
                    continue;
                Type type = field.FieldType;
                if (typeof(NamedVariable).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    NamedVariable none = (NamedVariable)Activator.CreateInstance(type);
                    none.UseVariable = true;
                    field.SetValue(action, none);
                }
                else if (type == typeof(FsmOwnerDefault))
                    field.SetValue(action, new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.UseOwner, GameObject = None<FsmGameObject>() });
                else if (type == typeof(FsmVar))
                    field.SetValue(action, new FsmVar());
                else if (type.IsArray)
                    field.SetValue(action, Array.CreateInstance(type.GetElementType(), 0));
            }
        }
    }
}
