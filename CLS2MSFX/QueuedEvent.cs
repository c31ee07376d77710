/*
 * Holds one event as an id, a value and a delay in public mutable fields.
 */
namespace CLS2MSFX
{
    public class QueuedEvent
    {
        public int id;
        public int value;
        public int delay;
        /// <summary>
        /// Leaves delay at zero when none is given.
        /// </summary>
        public QueuedEvent(int id, int value)
        {
            this.id = id;
            this.value = value;
            this.delay = 0;
        }
        public QueuedEvent(int id, int value, int delay)
        {
            this.id = id;
            this.value = value;
            this.delay = delay;
        }
    }
}
