/*
 * Plain settable data record: four integers and one string, with no behaviour.
 */
namespace Assets.Scripts.Model_Scripts
{
    public class KuangDongSkillTextDB
    {
        public int ID { get; set; }
        public int Number { get; set; }
        public int UpJinbi { get; set; }
        public int Level { get; set; }
        public string Shuoming { get; set; }
    }
}
