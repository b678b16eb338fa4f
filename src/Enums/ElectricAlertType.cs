/*
 * Alert kinds numbered from 1: OverVoltage is 1, OverTemperature 5.
 */
namespace Zalvotia.Ics.Electric.Enums;

public enum ElectricAlertType
{
    OverVoltage = 1,
    UnderVoltage,
    OverCurrent,
    Leakage,
    OverTemperature
}
