/*
 * Defines filter objects made of string lists of selected options, one class per filter area.
 * FPAPFilterObject nests four of them, so one object carries health-check, action, progress and
 * verification selections together.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterHealthCheckFilterObject
    {
        public List<string> CounterType { get; set; }
        public List<string> Filter { get; set; }
        public List<string> Category { get; set; }
    }

    public class VerificationFilterObject {
        public List<string> verificationStatus { get; set; }
    }

    public class CounterActionFilterObject
    {
        public List<string> Action { get; set; }
    }

    public class CounterProgressFilterObject
    {
        public List<string> Status { get; set; }
    }

    public class FPAPFilterObject
    {
        public CounterHealthCheckFilterObject healthCheck { get; set; }
        public CounterActionFilterObject actionObj { get; set; }
        public CounterProgressFilterObject progress { get; set; }
        public VerificationFilterObject verification { get; set; }
    }

    /// <summary>
    /// Holds tuner and reviewer name lists as a separate object, not nested in FPAPFilterObject.
    /// </summary>
    public class VerificationToDoObject
    {
        public List<string> tuner { get; set; }
        public List<string> reviewer { get; set; }
    }
}
