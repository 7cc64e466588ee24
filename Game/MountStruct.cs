/// <summary>
/// Data row for a mount: icon and prefab names, a UITextStruct text key, height and scale.
/// </summary>
public class MountStruct : ViSealedData
    {

        public string IconName;
        public ViForeignKey32<UITextStruct> MonsterInfo;
        public string MountPrefab;

        public int MountHeight;
        public int MountScale;

    }
