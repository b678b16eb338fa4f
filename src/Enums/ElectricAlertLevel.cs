/*
 * Alert severities numbered from 1, so Low is 1 and High 3.
 */
namespace Zalvotia.Ics.Electric.Enums;

public enum ElectricAlertLevel
{
    Low = 1,
    Middle,
    High
}
