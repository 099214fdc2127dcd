using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A shelf-label tag as the label page edits it: the tag and the product and template it shows.
    /// </summary>
    public class EslTagLabelViewModel
    {
        public Guid Id { get; set; }
        public string Serial { get; set; }
        public double Price { get; set; }
        public Guid? TemplateId { get; set; }
        public Guid? ProductId { get; set; }
    }
}
