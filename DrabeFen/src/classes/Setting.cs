/*
 * The empty-string defaults stay in place when XmlSerializer finds no element for a property, so a
 * missing string setting loads as empty rather than null.
 */
namespace DrabeFen.classes {
    // Setting.xml 的内容，一个属性一个元素
    public class Setting {
        public string PrintName { get; set; } = "";
        public int Port { get; set; }
        public bool Chat { get; set; }
        public int Chatport { get; set; }
        public bool Debug { get; set; }
        public string HotelId { get; set; } = "";
        public string Language { get; set; } = "";
    }
}
