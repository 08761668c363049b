/*
 * Constructing it and calling Print have no effect, as both bodies are empty.
 */
namespace Tordalio
{
    public class ExecutionTimer
    {
        public ExecutionTimer(string name)
        {
        }

        public void Print(int n = 0)
        {
        }
    }
}
