// Stand-in for the car sample's Drivetrain, as this game changed it: declared with the members that the scripts read.
using UnityEngine;

public class Drivetrain : MonoBehaviour
{
	// -- Reverse, neutral and six forward
	public float[] gearRatios = { -2.9f, 0f, 2.66f, 1.78f, 1.3f, 1f, 0.74f, 0.5f };
	// -- Starts in neutral
	public int gear = 1;
	public float rpm;
	// -- m/s
	public float velo;
	// -- km/h
	public int carVelocoity;
}
