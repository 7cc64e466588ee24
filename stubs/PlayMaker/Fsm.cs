// Stand-in for the PlayMaker state-machine runtime: see README.md.
namespace HutongGames.PlayMaker
{
    public class Fsm
    {
        public string Name;
    }
}
