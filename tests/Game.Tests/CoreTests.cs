// Tests of the game's core classes as the game's code joins them: an entity message printed by
// EntityMessageReader from its packed EMarshalType codes, and the battle-entity state masks counted
// by MaskCounter64 the way GameBattleEntity and the buffs use them.
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    public class CoreTests
    {
        [Fact]
        public void EntityMessageReaderPrintsEachParameterByItsPackedType()
        {
            ViOStream os = new ViOStream();
            os.Append(-7);
            os.Append("hello");
            ViIStream input = new ViIStream(os.Cache, 0, os.Length);

            ulong types = (ulong)EMarshalType.TE_DATATYPE_INT32 | ((ulong)EMarshalType.TE_DATATYPE_STRING << 16);
            List<string> printed;
            bool complete = EntityMessageReader.Read(1, types, input, out printed);

            // Two parameters fill two of the four slots; the empty slots make the result false.
            Assert.False(complete);
            Assert.Equal(2, printed.Count);
            Assert.Equal("-7", printed[0]);
            Assert.Contains("hello", printed[1]);
        }

        [Fact]
        public void FearAndSleepShareSpellForbidBitsUntilBothEnd()
        {
            MaskCounter64 mask = new MaskCounter64();
            // FearBuff sets 1|2|32|1024 and SleepBuff 1|2, one bit at a time.
            foreach (ulong bit in new ulong[] { 2ul, 1ul, 32ul, 1024ul }) mask.AddMask(bit);
            mask.AddMask(2ul);
            mask.AddMask(1ul);

            Assert.True(mask.HasMask((ulong)GameBattleEntityMask.FEAR_MASK));
            Assert.True(mask.HasMask((ulong)GameBattleEntityMask.DISABLEDMANAULCOMMANDMASK));

            // Fear ends: sleep still forbids normal and skill spells.
            foreach (ulong bit in new ulong[] { 2ul, 1ul, 32ul, 1024ul }) mask.DelMask(bit);
            Assert.False(mask.HasMask((ulong)GameBattleEntityMask.FEAR_MASK));
            Assert.True(mask.HasMask((ulong)GameBattleEntityMask.NORMAL_SPELL_FORBID_MASK));
            Assert.True(mask.HasMask((ulong)GameBattleEntityMask.SKILL_SPELL_FORBID_MASK));

            mask.DelMask(2ul);
            mask.DelMask(1ul);
            Assert.False(mask.HasMask((ulong)GameBattleEntityMask.NORMAL_SPELL_FORBID_MASK));
            Assert.False(mask.HasMask((ulong)GameBattleEntityMask.SKILL_SPELL_FORBID_MASK));
        }
    }
}
