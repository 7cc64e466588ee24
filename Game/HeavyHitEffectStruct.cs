/*
 * Plain nested config, not a ViSealedData row, embedded in PlayerConfigStruct: a maximum heavy-hit
 * level and six death prefab and span entries.
 */
using System;
public class HeavyHitEffectStruct
{
    public const UInt32 MAX_EFFECT = 6;

    public class HeavyHitEffectData
    {
        public string DeadPrefab;
        public int DeadEffectSpan;
    }

    public ViEnum32<HeavyHitEffectLevel> MaxHeavyHitLevel;
    public ViStaticArray<HeavyHitEffectData> HeavyHitData = new ViStaticArray<HeavyHitEffectData>(MAX_EFFECT);
}
