// Stand-in for the controller library (CIPCompolet.dll) and for the controller (PLC) itself, a device:
// only the members that src/ calls; the controller's variables are held in memory in Variables.
using System.Collections;
using System.Collections.Specialized;

namespace OMRON.Compolet.CIP
{
    public enum ConnectionType { UCMM }

    public class CIPPlcCompolet
    {
        public bool UseRoutePath { get; set; }
        public int LocalPort { get; set; }
        public string PeerAddress { get; set; }
        public ConnectionType ConnectionType { get; set; }
        public long ReceiveTimeLimit { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// The controller's variable table, name to value, in the order the variables were put in.
        /// </summary>
        public OrderedDictionary Variables = new OrderedDictionary();

        public string[] VariableNames
        {
            get
            {
                string[] names = new string[Variables.Count];
                Variables.Keys.CopyTo(names, 0);
                return names;
            }
        }

        /// <summary>
        /// Answers, by name, the asked names that the table holds; the others are left out.
        /// </summary>
        public IDictionary ReadVariableMultiple(string[] variableNames)
        {
            Hashtable values = new Hashtable();
            foreach (string name in variableNames)
            {
                if (Variables.Contains(name))
                {
                    values[name] = Variables[name];
                }
            }
            return values;
        }
    }

    public class CJ2Compolet : CIPPlcCompolet { }

    public class NE1SCompolet : CIPPlcCompolet { }

    public class NJCompolet : CIPPlcCompolet { }
}
