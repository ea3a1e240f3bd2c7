/*
 * Turns request objects into bytes with ByteArraySerializer, and turns reply bytes back into
 * objects of the response type registered for the last request type encoded. Encode records the
 * request's runtime type and Decode looks that type up in a fixed table. An instance must
 * therefore encode a request before it can decode that request's reply, and each later Encode
 * changes how replies are read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.Driver.Serialization;

namespace Elnovex.Uhf.Driver.Communication
{
    internal class ElnovexEncoder : IEncoder
    {
        /// <summary>
        /// Maps each request type to its reply type; requests answered only by an acknowledgement
        /// map to Ack. A request type missing here makes Decode throw.
        /// </summary>
        private static readonly Dictionary<Type, Type> _requestResponsePairs = new Dictionary<Type, Type>
                                                        {
                                                            {typeof(ReadVersion), typeof(ReadVersionResponse)},
                                                            {typeof(ReadParameter), typeof(ReadParameterResponse)},
                                                            {typeof(WriteParameter), typeof(Ack)},
                                                            {typeof(Reset), typeof(Ack)},
                                                            {typeof(WriteTag), typeof(Ack)},
                                                            {typeof(ReadInputs), typeof(ReadInputsResponse)},
                                                            {typeof(SetOutputs), typeof(SetOutputsResponse)},
                                                            {typeof(StandBy), typeof(StandByResponse)},
                                                            {typeof(StopScan), typeof(Ack)},
                                                            {typeof(ErrorHistory), typeof(ErrorHistoryResponse)},

                                                            {typeof(T_REQ_ReadUserData), typeof(T_RESP_ReadUserDataResponse)},
                                                            {typeof(T_REQ_WriteUserData), typeof(Ack)},
                                                            {typeof(T_REQ_Select), typeof(Ack)},
                                                            {typeof(T_REQ_Unselect), typeof(Ack)},
                                                            {typeof(T_REQ_ReadEPC), typeof(T_RESP_ReadEPC)},
                                                            {typeof(T_REQ_WriteEPC), typeof(Ack)},
                                                            {typeof(T_REQ_ReadTID), typeof(T_RESP_ReadTID)},
                                                            {typeof(T_REQ_Abort), typeof(Ack)},
                                                            {typeof(T_REQ_SetNetParam), typeof(Ack)}

                                                        };
        /// <summary>
        /// Runtime type of the most recent request passed to Encode; it is the only link between an
        /// encoded request and the reply type Decode builds.
        /// </summary>
        private Type _requestType;

        public byte[] Encode(object message)
        {
            _requestType = message.GetType();
            
            byte[] encoded;
            using (var s = new MemoryStream())
            {
                var serializer = new ByteArraySerializer();
                serializer.Serialize(s, message);
                encoded = s.ToArray();
            }

            return encoded;
        }

        public object Decode(byte[] data)
        {
            Type responseType = null;
            
            try
            {
                // An unregistered type makes the dictionary throw KeyNotFoundException, which is
                // traced with the whole table and rethrown; in CommunicationController it then
                // reaches the caller through SendCompleted.
                responseType = _requestResponsePairs[_requestType];
            }
            catch (Exception ex)
            {
                string req =
                    "_requestType: "; req += _requestType.ToString();
                req +=
                    "available _requestResponsePairs: ";
                foreach (KeyValuePair<Type, Type> kvp in _requestResponsePairs)
                {
                    req +=
                       kvp.ToString(); req +=
                    ", ";
                }
                req +=
                    "catch exception: "; req += ex.Message;
                Tracer.TraceMessDateTime(TraceEventType.Warning, "ElnovexEncoder", "Decode", MethodBase.GetCurrentMethod().ToString(), req);
                throw;
            }
            
            // Deserializes the whole byte array as the registered response type.
            var serializer = new ByteArraySerializer();
            using (var buffer = new MemoryStream(data))
            {
                return serializer.Deserialize(buffer, responseType);
            }
        }

    }
}
