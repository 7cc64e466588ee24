// Tests of the game's core classes as the game's code joins them: an entity message printed by
// EntityMessageReader from its packed EMarshalType codes, a nameplate's create row read by
// NameplateDataMng, and the battle-entity state masks counted by MaskCounter64 the way
// GameBattleEntity and the buffs use them.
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
        public void ACreateRowGivesEachAttributeItsOwnColor()
        {
            // An activated nameplate's create row, as the item window (UIItemDataWnd) lists it: three
            // attributes and a color each.
            CreateData row = new CreateData
            {
                ID = 12, Color = "2,3,4",
                PropertyType1 = "MaxHP", PropertyNum1 = 20,
                PropertyType2 = "PhyAttack", PropertyNum2 = 5,
                PropertyType3 = "MagAttack", PropertyNum3 = 6,
            };
            Dictionary<int, int[]> attributes;
            new NameplateDataMng().GetDiconaryCreteData(row, out attributes);

            Assert.Equal(new[] { 20, 2 }, attributes[(int)PropertyIndex.MaxHP]);
            Assert.Equal(new[] { 5, 3 }, attributes[(int)PropertyIndex.PhyAttack]);
            Assert.Equal(new[] { 6, 4 }, attributes[(int)PropertyIndex.MagAttack]);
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
