/*
 * Holds four inspector-assigned transforms named for the front and back, left and right positions.
 */
using UnityEngine;

public class ShoesList : MonoBehaviour
{
	public Transform frontLeft;

	public Transform frontRight;

	public Transform backLeft;

	public Transform backRight;
}
