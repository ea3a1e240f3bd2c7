/*
 * Carries a receive buffer of the given size, an enabled flag, a socket that the constructor does
 * not set, and a list that collects the responses.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Elnovex.Uhf.UhfManager.Domain;

namespace Elnovex.Uhf.UhfManager.Services
{
    internal class QueryFirmwareVersionState
    {
        public List<QueryFirmwareVersionResponse> ResponseList_obj = new List<QueryFirmwareVersionResponse>();
        public bool IsEnabled = false;
        public Socket Socket_obj;
        public byte[] Buffer_ar;

        public QueryFirmwareVersionState(bool is_enabled_bln, int buff_size)
        {
            IsEnabled = is_enabled_bln;
            this.Buffer_ar = new Byte[buff_size];
        }
    }
}
