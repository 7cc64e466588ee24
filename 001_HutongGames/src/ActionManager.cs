public class ActionManager
{
}
