/*
 * Two xUnit facts fix the parser's contract: good text comes back typed with its name kept, while
 * unparsable text or an unmapped type index yields null.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle side: skill and buff templates' user-defined FSM parameters, parsed from table
    // text by the game's ParseDataHelper into CustomConfigDataEntry.
    public class BattleTests
    {
        [Fact]
        public void UserParameterTextParsesIntoTypedEntries()
        {
            // The expected Vector2 shows each comma-separated number comes back divided by 100, so
            // 150 gives 1.5 and -50 gives -0.5.
            CustomConfigDataEntry vec = ParseDataHelper.ParseDataToEntry("Offset", ParseDataHelper.HashUserType(4), "150,-50");
            Assert.Equal("Offset", vec.ParamName);
            Assert.Equal(CustomConfigDataEntry.UserParamTypes.VECTOR2, vec.ParamType);
            Assert.Equal(new Vector2(1.5f, -0.5f), (Vector2)vec.Paramter);

            CustomConfigDataEntry count = ParseDataHelper.ParseDataToEntry("Count", ParseDataHelper.HashUserType(0), "3");
            Assert.Equal(CustomConfigDataEntry.UserParamTypes.INT, count.ParamType);
            Assert.Equal(3, (int)count.Paramter);
        }

        [Fact]
        public void BadNumberOrUnknownTypeGivesNoEntry()
        {
            // A word where an integer is expected gives null rather than an exception.
            Assert.Null(ParseDataHelper.ParseDataToEntry("Count", CustomConfigDataEntry.UserParamTypes.INT, "three"));
            Assert.Null(ParseDataHelper.ParseDataToEntry("Any", ParseDataHelper.HashUserType(1), "1"));
        }
    }
}
