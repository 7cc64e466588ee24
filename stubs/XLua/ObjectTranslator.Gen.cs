// Stand-in for the XLua bridge: the ObjectTranslator Push/Update methods that the generated
// wrappers and DelegateBridge call for the game's enums and the engine's structs.
using System;

namespace XLua
{
    public partial class ObjectTranslator
    {
        public void PushECornerMark(IntPtr L, ECornerMark val) { PushEnum(L, val); }
        public void PushControlType(IntPtr L, ControlType val) { PushEnum(L, val); }
        public void PushResType(IntPtr L, ResType val) { PushEnum(L, val); }
        public void PushSpaceType(IntPtr L, SpaceType val) { PushEnum(L, val); }
        public void PushETopType(IntPtr L, ETopType val) { PushEnum(L, val); }
        public void PushWndModuleDefineWNDMODULE(IntPtr L, WndModuleDefine.WNDMODULE val) { PushEnum(L, val); }
        public void PushViDataArrayOperator(IntPtr L, ViDataArrayOperator val) { PushEnum(L, val); }
        public void PushProjectAChannel(IntPtr L, ProjectAChannel val) { PushEnum(L, val); }
        public void PushNetMessageType(IntPtr L, NetMessageType val) { PushEnum(L, val); }

        /// <summary>
        /// Here the struct goes boxed into the object list, unlike xLua's generated pushers and
        /// updaters, which copy its fields into the userdata itself.
        /// </summary>
        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 val) { PushObject(L, val); }
        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 val) { PushObject(L, val); }
        public void PushUnityEngineColor(IntPtr L, UnityEngine.Color val) { PushObject(L, val); }
        public void UpdateUnityEngineVector3(IntPtr L, int index, UnityEngine.Vector3 val) { Update(L, index, val); }

        internal void PushEnumValue(IntPtr L, Enum val) { PushEnum(L, val); }
    }
}
