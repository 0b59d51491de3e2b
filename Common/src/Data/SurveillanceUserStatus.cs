/*
 * Implicit values: Monitoring is 0, so a default status reads as Monitoring.
 */
namespace Common.Data
{
	public enum SurveillanceUserStatus 
	{
		Monitoring,
		NotMonitoring
	}
}
