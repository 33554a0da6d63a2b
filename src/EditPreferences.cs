/*
 * Holds the Inspector-tuned editor settings for drag rounding, zoom step and drag speed, which the
 * camera scripts read through these getter methods.
 */
using System;
using UnityEngine;

public class EditPreferences : MonoBehaviour
{

    public static EditPreferences Instance;

    /// <summary>
    /// Range only limits the Inspector slider, so values set from code are not clamped.
    /// </summary>
    [Range(0, 7)]
    [SerializeField] private int _DragRoundToDecimals = 1;
    [Range(1f, 10f)]
    [SerializeField] private float _cameraZoomValue = 10f;
    [Range(1f, 10f)]
    [SerializeField] private float _cameraDragMultiplier = 1f;


    public int DragRoundToDecimals() => _DragRoundToDecimals;
    public float CameraZoomValue() => _cameraZoomValue;
    public float CameraDragMultiplier() => _cameraDragMultiplier;

}
