/*
 * Device type IDs. BloodPressureMonitor follows FitbitId (1), so it is 2.
 */
namespace CrossCarrier.Model
{
    public enum PersonalHealthDeviceTypeId
    {
      fitbit = 1,
	  appleHealth = 19,
	  trioMotion = 4,
	  FitBit = fitbit,
	  FitbitId = fitbit,
	  BloodPressureMonitor
    }
}
