/*
 * Pairs an integer id with a byte array kept by reference.
 */
namespace CLS2MSFX
{
    public class SimData
    {
        public int id;
        public byte[] data;

        public SimData(int id, byte[] data)
        {
            this.id = id;
            this.data = data;
        }
    }
}
