/*
 * Links a module type, by ModuleTypeId, to a company code and an app id, with a description. No
 * foreign key is declared.
 */
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class MMModuleCompany
    {
        [Key]
        public long ID { get; set; }
        public long ModuleTypeId { get; set; }
        public string CompanyCode { get; set; }
        public string Description { get; set; }
        public string AppId { get; set; }
    }
}
