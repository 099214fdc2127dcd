/*
 * Holds a reviewer's ID and name; the explicit constructor leaves both at their defaults.
 */
using TormeTo.Repositories;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VerificationReviewerViewModel
    {
        public VerificationReviewerViewModel()
        {
        }
        public Int64 ID { get; set; }
        public string ReviewerName { get; set; }
    }
}
