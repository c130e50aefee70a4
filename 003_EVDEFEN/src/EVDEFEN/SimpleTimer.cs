/*
 * Named timer whose constructor, Start and Stop all do nothing.
 */
namespace EVDEFEN
{
    public class SimpleTimer
    {
        public SimpleTimer(string name)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

    }

}
