using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A label template of a company; TemplateJsonObject holds its ESLTemplateObject.
    /// </summary>
    public class ESLTemplate
    {
        [Key]
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string TagSize { get; set; }
        public string CompanyCode { get; set; }
        public string TemplateJsonObject { get; set; }
    }
}
