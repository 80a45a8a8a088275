// Stand-in for the bought car-controller asset (RCC_CarControllerV3, RCC_CameraConfig, RCC_Camera):
// the members the scripts call, holding their values, with no driving or camera physics.
using System.Collections;
using UnityEngine;

public class RCC_Settings
{
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    private static readonly RCC_Settings sharedSettings = new RCC_Settings();

    public bool canControl = true;
    public float speed;
    public bool engineRunning;

    public RCC_Settings RCCSettingsInstance { get { return sharedSettings; } }

    public IEnumerator StartEngineDelayed()
    {
        yield return new WaitForSeconds(1f);
        engineRunning = true;
    }
}

public class RCC_CameraConfig : MonoBehaviour
{
    public GameObject driverCam;
    public GameObject bonnetCam;
    public float distance;
    public float height;
    public float distanceClose;
    public float heightClose;
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode
    {
        THIRD_PERSON,
        FIRST_PERSON,
        WHEEL,
        FIXED,
        CINEMATIC,
        TOP_DOWN,
        ORBIT
    }

    public delegate void onChangeCamera(int mode);
    public static event onChangeCamera changeCameraEventPublisher;

    public Transform playerCar;
    public Rigidbody playerRigid;
    public GameObject driverCam;
    public GameObject bonnetCam;
    public float TPSDistance;
    public float TPSHeight;
    public float TPSDistanceClose;
    public float TPSHeightClose;
    public GameObject orbitCamera;
    public CameraMode cameraMode;

    public void ChangeCamera()
    {
        cameraMode = (CameraMode)(((int)cameraMode + 1) % 7);
        changeCameraEventPublisher?.Invoke((int)cameraMode);
    }
}
