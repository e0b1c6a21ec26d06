/*
 * Plain data classes: the rows of the province, district and commune tables, the shape in which
 * districts and communes are returned, and the site's menu entries.
 */
namespace Module.DAO
{
    public class province
    {
        public string code_2004 { get; set; }
        public string name_vn { get; set; }
    }

    public class district
    {
        public string code_2004 { get; set; }
        public string name_vn { get; set; }
    }

    public class commune
    {
        public string code_2004 { get; set; }
        public string name_vn { get; set; }
    }

    /// <summary>
    /// A district or commune as Location.asmx returns it.
    /// </summary>
    public class Vung
    {
        public string Code2004 { get; set; }
        public string Name { get; set; }
    }

    public class Menu
    {
        public string Url { get; set; }
        public string MenuName { get; set; }
    }
}
