/*
 * Pans the main camera while the middle mouse button is held, keeping the world point grabbed at
 * press time under the cursor, with the offset scaled by the EditPreferences drag multiplier.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraDrag : MonoBehaviour
{
	private Camera _camera;
	private float _speedMultiplier;
	private Vector3 _origin;
	private Vector3 _delta;
	private bool _onDrag;

    void Start()
    {
        _camera = Camera.main;
    }

	void LateUpdate()
	{
		UpdatePosition();
	}

    void UpdatePosition()
	{
		if (Input.GetMouseButton(2))
		{
			Vector3 pos = _camera.ScreenToWorldPoint(Input.mousePosition);
			_delta = pos - _camera.transform.position;
			// Only the first held frame records the grab point, and later frames reuse it.
			if (!_onDrag)
			{
				_onDrag = true;
				_origin = pos;
			}
		}
		else
		{
			_onDrag = false;
		}

		if (_onDrag)
		{
			_speedMultiplier = FindObjectOfType<EditPreferences>().CameraDragMultiplier();
			_delta *= _speedMultiplier;


			Vector3 finalPos = _origin - _delta;
			// The depth is pinned so panning never moves the camera along z.
			finalPos.z = -10;
			_camera.transform.position = finalPos;
		}
	}
}
