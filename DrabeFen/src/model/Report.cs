/*
 * Holds three strings, Name, CnName and File, each exposed as a get/set property over a private
 * field with no validation and null as the default.
 */
namespace DrabeFen.model {
    class Report {
        private string name;

        public string Name {
            get { return name; }
            set { name = value; }
        }
        private string cnName;

        public string CnName {
            get { return cnName; }
            set { cnName = value; }
        }

        private string file;

        public string File {
            get { return file; }
            set { file = value; }
        }

    }
}
