// Stand-in for EasyTouch's ETCJoystick: its axes hold what the host sets.
using UnityEngine;

public class ETCAxis { public float axisValue; }

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}
