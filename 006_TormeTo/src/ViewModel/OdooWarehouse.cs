/*
 * Payload with lists of company serials to insert and remove, per-serial attribute details, and
 * order, delivery and partner fields for one customer, plus a loan flag. Each detail pairs a
 * serial with a list of attribute name and value pairs. Property names are snake_case, so
 * serialized keys carry those exact names unless a serializer setting renames them.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class OdooWarehouseAPIViewModel
    {
        public List<string> company_serials_to_insert { get; set; }
        public List<string> company_serials_to_remove { get; set; }
        public List<CompanySerialDetailViewModel> company_serial_details { get; set; }
        public string customer_name { get; set; }
        public string so_name { get; set; }
        public string do_name { get; set; }
        public long odoo_partner_id { get; set; }
        public string delivery_address_and_country { get; set; }
        public bool is_loan { get; set; }
    }
    public class CompanySerialDetailViewModel
    {
        public string serial { get; set; }
        public List<ProductAttributeViewModel> company_details { get; set; }

    }
    public class ProductAttributeViewModel
    {
        public string product_attribute { get; set; }
        public string product_attribute_value { get; set; }

    }
}
