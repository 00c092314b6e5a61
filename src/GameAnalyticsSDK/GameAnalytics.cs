/*
 * Enumerations for analytics calls covering gender, resource flow direction, progression status
 * and error severity; every member is numbered from 1, so no enum has a zero member.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAGender
    {
        Male = 1,
        Female = 2
    }

    public enum GAResourceFlowType
    {
        Source = 1,
        Sink = 2
    }

    public enum GAProgressionStatus
    {
        Start = 1,
        Complete = 2,
        Fail = 3
    }

    public enum GAErrorSeverity
    {
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }
}
