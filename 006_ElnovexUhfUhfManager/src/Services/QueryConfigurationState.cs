/*
 * Pairs a socket with a receive buffer of the requested size, so both travel together as one state
 * object.
 */
using System;
using System.Net.Sockets;

using Elnovex.Uhf.UhfManager.Domain;

namespace Elnovex.Uhf.UhfManager.Services
{
    internal class QueryConfigurationState
    {
        public Socket Socket_obj;
        public byte[] Buffer_ar;

        public QueryConfigurationState(Socket tmp_socket_obj, int buff_size)
        {
            this.Buffer_ar = new Byte[buff_size];
            Socket_obj = tmp_socket_obj;
        }
    }
}
