/*
 * Empty class that holds no state; its constructor does nothing.
 */
namespace LORLEVEX
{
    public class SimpleLog
    {
        public SimpleLog()
        {

        }
    }
}
