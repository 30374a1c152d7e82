/*
 * Plain settable record pairing an item ID with a count range and QZ.
 */
namespace Assets.Scripts.Model_Scripts
{
    public class Jiangli
    {
        public int ItemID { get; set; }
        public int CountMax { get; set; }
        public int CountMin { get; set; }
        public int QZ { get; set; }

    }
}
