// Stand-in for EasyTouch's ETCJoystick: its axes hold what the host sets.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public class Axis { public float axisValue; }
    public Axis axisX = new Axis();
    public Axis axisY = new Axis();
}
