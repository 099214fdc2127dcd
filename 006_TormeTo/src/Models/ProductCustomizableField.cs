/*
 * Key and value pair attached to a product by its Guid ProductId, with no navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class ProductCustomizableField
    {
        public long Id { get; set; }
        public string FieldKey { get; set; }
        public string FieldValue { get; set; }
        public Guid ProductId { get; set; }
    }
}
