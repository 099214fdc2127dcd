/*
 * Carries one upload task record: its company and app codes, a numeric Version, payload Data or an
 * HttpUrl with a FileChecksum, two timestamps, a free-text Status and a module type ID.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class MMUploadTaskViewModel
    {
        public long ID { get; set; }
        public string CompanyCode { get; set; }
        public string AppId { get; set; }
        public double Version { get; set; }
        public string Data { get; set; }
        public string HttpUrl { get; set; }
        public string FileChecksum { get; set; }
        public string Description { get; set; }
        public DateTime CreatedDateTime { get; set; }
        /// <summary>
        /// Both timestamps are non-nullable, so a record that never sets one holds
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DeployDateTime { get; set; }
        public string Status { get; set; }
        public long ModuleTypeId { get; set; }
    }
}
