/*
 * Builds the tag-scan request from the caller's content choices, together with the protocol
 * variant and head index taken from the controller when the request is constructed. WriteBytes has
 * two encodings. The short 007 form writes a head number, one content letter and a fixed "255".
 * The longer form writes three flag letters followed by three NUL bytes. The receive chain and the
 * ScanEncoder are created anew on each call, and the send side keeps one terminator handler for
 * the instance.
 */
using System;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using Elnovex.Uhf.Driver.Communication;
using System.IO;
using System.Diagnostics;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class Scan : ElnovexRequest, IByteArraySerializable
    {
        private MessageTerminatorHandler TerminatorHandler;
        public Scan(bool isAsync, bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser, EpcTypeEnum epcType, int userDataLength)
        {
            this.IsAsync = isAsync;
            this.ShouldContainConformantEpc = scanConformantEpc;
            this.ShouldContainNonConformantEpc = scanNonConformantEpc;
            this.ShouldContainTid = scanTid;
            this.ShouldContainUserData = scanUser;
            this.EpcType = epcType;
            this.UserDataLength = userDataLength;

            // Protocol and head are captured here, so changing them on the controller afterwards
            // has no effect on this request; all settings are then written to the verbose trace.
            this.Is007_Protocol = Controller.Is007_Protocol;
            this.BIS_V_HeadIndex = Controller.Current_UHF_Head;

            //################ Log it
            string log = "";
            log += "Is007: " + Is007_Protocol.ToString();
            log += ", IsAsync: " + IsAsync.ToString();
            log += ", Head: " + BIS_V_HeadIndex.ToString();

            log += "| Contain_ConformantEpc: " + ShouldContainConformantEpc.ToString();
            log += ", (EpcType: " + EpcType.ToString();
            log += ")| Contain_TID: " + scanTid.ToString();
            log += "| Contain_USER: " + scanUser.ToString();
            log += ", (UserDataLength: " + UserDataLength.ToString() + ")";
            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Scan", "ReadBytes", "", log);


        }

        public bool Is007_Protocol { get; set; }

        public int BIS_V_HeadIndex { get; set; }

        public override string Name
        {
            get { return "Scan"; }
        }

        #region Overrides of ElnovexRequest

        public override string CommandId
        {
            // The 007 variant always uses "S" whatever IsAsync says. Otherwise IsAsync picks "CA"
            // when true and "CS" when false.
            get { return this.Is007_Protocol ? "S" : (this.IsAsync ? "CA" : "CS"); }
        }


        public bool IsAsync { get; set; }

        public bool ShouldContainConformantEpc { get; set; }

        public bool ShouldContainNonConformantEpc { get; set; }

        public bool ShouldContainTid { get; set; }

        public bool ShouldContainUserData { get; set; }

        public EpcTypeEnum EpcType { get; set; }

        public int UserDataLength { get; set; }
        #endregion

        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "Scan", "ReadBytes", "", str);
            throw new NotImplementedException();
        }
        #endregion


        public void WriteBytes(Stream stream)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.CommandId);
            stream.Write(bytes, 0, bytes.Length);

            string con;
            // A conformant EPC takes priority over a non-conformant one when both are requested,
            // and a space stands for no EPC.
            if (this.ShouldContainConformantEpc)
            {
                con = "E";
            }
            else if (this.ShouldContainNonConformantEpc)
            {
                con = "e";
            }
            else
            {
                con = " ";
            }

            if (Is007_Protocol)
            {
                //Head number
                bytes = System.Text.Encoding.ASCII.GetBytes(this.BIS_V_HeadIndex.ToString("D1"));
                // The whole formatted head number is written here, so head 12 sends two digits.
                stream.Write(bytes, 0, bytes.Length);

                // The 007 form has a single content letter: "T" for TID replaces the EPC letter,
                // and user data cannot be requested. Head 1 with a conformant EPC and no TID gives
                // "S1E255".
                if (!this.ShouldContainTid)
                {
                    bytes = System.Text.Encoding.ASCII.GetBytes(con);
                    stream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    bytes = System.Text.Encoding.ASCII.GetBytes("T");
                    stream.Write(bytes, 0, bytes.Length);
                }

                bytes = System.Text.Encoding.ASCII.GetBytes("255");
                stream.Write(bytes, 0, bytes.Length);
                return;
            }

            // The long form writes three letters, for EPC, TID and user data, with a space for
            // each one not wanted. An async scan for a conformant EPC and TID gives "CAET "
            // followed by three NUL bytes.
            bytes = System.Text.Encoding.ASCII.GetBytes(con);
            stream.Write(bytes, 0, bytes.Length);

            bytes = System.Text.Encoding.ASCII.GetBytes(this.ShouldContainTid ? "T" : " ");
            stream.Write(bytes, 0, bytes.Length);

            bytes = System.Text.Encoding.ASCII.GetBytes(this.ShouldContainUserData ? "U" : " ");
            stream.Write(bytes, 0, bytes.Length);

            bytes = System.Text.Encoding.ASCII.GetBytes("\0\0\0");
            stream.Write(bytes, 0, bytes.Length);
        }

        #region Overrides of ElnovexRequest

        public virtual IOutputChannel GetOutputChannelStack()
        {
            if (this.TerminatorHandler == null)
            {
                this.TerminatorHandler = new MessageTerminatorHandler();
            }

            return this.TerminatorHandler;
        }

        public override IInputChannel GetInputChannelStack()
        {
            ElnovexNakFrameMonitor monitor = new ElnovexNakFrameMonitor();

            VariableSizeResponseBuffer buffer1 = null; 
            
            // The variant is read from the controller at call time rather than from the
            // Is007_Protocol property. The 007 chain passes 3 instead of 5 as the last buffer
            // argument.
            if (Controller.Is007_Protocol)
            {
                buffer1 = new VariableSizeResponseBuffer(1, 4, 5 - 2);
            } 
            else
            {
                buffer1 = new VariableSizeResponseBuffer(1, 4, 5);
            }

            MessageTerminatorHandler handler1 = new MessageTerminatorHandler();

            monitor.PreviousChannel = buffer1;
            buffer1.PreviousChannel = handler1;

            return monitor;
        }

        public override IEncoder GetEncoder()
        {
            return new ScanEncoder();
        }
        #endregion
    }
}
