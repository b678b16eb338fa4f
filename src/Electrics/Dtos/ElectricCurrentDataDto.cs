/*
 * Latest voltage and current reading per string Id, stored as a table row.
 */
namespace Zalvotia.Ics.Electric.Electrics.Dtos;

public class ElectricCurrentDataDto
{
    public string Id { get; set; }

    public double Voltage { get; set; }

    public double Current { get; set; }

    public DateTime UpdateTime { get; set; }
}
