using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;

namespace TormeTo.Helper
{
    /// <summary>
    /// The site servers and health-check gateways of each branch, read from a JSON list
    /// (Webconfig/BranchServerConfig.json): [{ "BranchId", "BranchCode", "GatewayAddress", "Servers": ["ip", ...] }].
    /// </summary>
    public class SiteConnectivityManager
    {
        public class BranchServerConfig
        {
            public long BranchId { get; set; }
            public string BranchCode { get; set; }
            public string GatewayAddress { get; set; }
            public List<string> Servers { get; set; } = new List<string>();
        }

        public class SiteServer
        {
            public IPAddress IPAddress { get; set; }
        }

        private readonly List<BranchServerConfig> branches;

        public SiteConnectivityManager(string configPath)
        {
            branches = File.Exists(configPath) ? JsonConvert.DeserializeObject<List<BranchServerConfig>>(File.ReadAllText(configPath)) ?? new List<BranchServerConfig>() : new List<BranchServerConfig>();
        }

        public BranchServerConfig findHealthcheckGateway(string branchCode) => branches.FirstOrDefault(b => b.BranchCode == branchCode && !string.IsNullOrEmpty(b.GatewayAddress));

        /// <summary>The first of the branch's site servers that accepts a connection on the site listening port.</summary>
        public SiteServer FindFirstReachableSgServerByBranchId(long branchId)
        {
            foreach (var address in branches.Where(b => b.BranchId == branchId).SelectMany(b => b.Servers))
            {
                if (!IPAddress.TryParse(address, out var ip)) continue;
                using (var client = new TcpClient())
                {
                    try
                    {
                        if (client.ConnectAsync(ip, SiteConnectivity.ListeningPort).Wait(2000)) return new SiteServer { IPAddress = ip };
                    }
                    catch (AggregateException) { }
                }
            }
            return null;
        }
    }
}
