// Stand-in for the Realistic Car Controller asset: its settings and the two scripts that the game
// switches on and off; the driving and the camera themselves are not rebuilt.
public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance => instance ??= new RCC_Settings();

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour
{
}

public class RCC_Camera : UnityEngine.MonoBehaviour
{
}
