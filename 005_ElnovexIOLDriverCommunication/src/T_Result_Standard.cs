/*
 * Holds a plain service result: command type, revision, port number, result enum and an error
 * flag, all read-only from outside. Revision starts at 2. No constructor is declared, so a public
 * parameterless one exists, and only subclasses can set the protected fields. ToString prints
 * every value except IsErr on one line.
 */
using System;
using Elnovex.IOL_Driver.Communication.CONF;

namespace Elnovex.IOL_Driver.Communication
{
	public class T_Result_Standard
	{
        private string _name = "T_Result_Standard";
        public string Name { get { return _name; } }

		protected ENum_CommandTypes _command_Type;
		public ENum_CommandTypes Command_Type { get { return _command_Type; } }

		protected ushort _revision = 2;
		public ushort Revision { get { return _revision; } }

		protected ushort _portNum = 0;
		public ushort PortNum { get { return _portNum; } }

		protected ENum_Result_Service _result_en = ENum_Result_Service.undefined;
		public ENum_Result_Service Result_en { get { return _result_en; } }

        protected bool _isErr = false;
		public bool IsErr { get { return _isErr; } }

        public override string ToString()
        {
            return Name 
				+ ",| Type: " + Command_Type.ToString() 
				+ ", Rev: " + Revision.ToString() 
				+ ", Port: " + PortNum.ToString() 
				+ ",| Result: " + Result_en.ToString();
        }

    }
}
