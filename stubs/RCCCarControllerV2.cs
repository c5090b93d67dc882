// Stand-in for the car-controller asset RCCCarControllerV2: the scripts only name its type.
public class RCCCarControllerV2 : UnityEngine.MonoBehaviour {
}
