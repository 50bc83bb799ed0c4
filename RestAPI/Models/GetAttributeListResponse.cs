/*
 * Shapes the JSON answer of an attribute list call for Newtonsoft: a message plus a list of
 * attributes, each with its numeric realm and any named choices.
 */
using System.Collections.Generic;

namespace RestAPI.Models
{
    public class GetAttributeListResponse
    {
        public string message { get; set; }
        public List<Attrib_list> attrib_list { get; set; }

        public class Attrib_list
        {
            public int attrib_id { get; set; }
            public string name { get; set; }
            public string display_name { get; set; }
            public string type { get; set; }
            public int realm { get; set; }
            public List<Choice_list> choice_list { get; set; }
        }

        public class Choice_list
        {
            public int choice_id { get; set; }
            public string name { get; set; }
        }
    }
}
