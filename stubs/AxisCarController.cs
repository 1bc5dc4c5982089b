// Stand-in for the car sample's AxisCarController, as this game changed it: declared for now.
using UnityEngine;

public class AxisCarController : MonoBehaviour
{
}
