/*
 * Groups a counter's verification state in public fields: row update, certification,
 * reverification and allocation times; verified, online and disabled flags; type, tuner, action
 * and company strings; and day counts. Each day count is kept both as an integer and as a separate
 * string form.
 */
using System;

namespace TormeTo.ViewModel
{
    public class GlobalVerificationViewModel
    {
        public DateTime
            rowUpdatedDatetime,
            counterCertifiedDatetime,
            reverifyDatetime,
            allocationDatetime;

        public bool
            isVerified,
            isOnline;

        public string
            counterCameraType,
            verificationTuner;

        public bool isCounterDisabled;

        public string action;

        public Int64 reverifyStartTimestamp;

        public string
            reverify,
            companyCode,
            Verification_ProblemStatement;

        public Int64 ParamLastUpdatedTimestamp;

        public string CounterParamStatus;

        public int numberOfDays,
            numberOfDays1,
            numberOfVerifyingDays,
            numberOfReverifyingDays;

        public string numberOfDaysString, numberOfDaysString1, numberOfVerifyingDaysString, numberOfReverifyingDaysString;

        public string serial, tuner;
    }
}
