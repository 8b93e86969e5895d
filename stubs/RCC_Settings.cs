// Stand-in for the car controller asset's settings (RCC_Settings): only the two steering
// switches that the mission's steering choice sets. No car controller reads them here.
public class RCC_Settings {
	public static readonly RCC_Settings Instance = new RCC_Settings ();
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
