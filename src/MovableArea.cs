/*
 * Picks random points on a mesh's floor plane. Awake computes the world-space X and Z bounds of
 * every vertex. GetRandomPoint then samples uniformly inside that rectangle at a caller-given
 * height, so a point can fall outside a mesh that isn't an axis-aligned rectangle.
 */
using System;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class MovableArea : MonoBehaviour {

  MeshFilter meshFilter;

  /// <summary>
  /// The bounds start at their opposite extremes so the first vertex sets them. A mesh with no
  /// vertices leaves them unchanged.
  /// </summary>
  float minX = float.MaxValue;
  float maxX = float.MinValue;
  float minZ = float.MaxValue;
  float maxZ = float.MinValue;

  public Vector3 GetRandomPoint(float y) {
    var x = UnityEngine.Random.Range(minX, maxX);
    var z = UnityEngine.Random.Range(minZ, maxZ);
    return new Vector3(x, y, z);
  }

  void Awake() {
    meshFilter = GetComponent<MeshFilter>();
    foreach(var vertex in meshFilter.mesh.vertices) {
      var world = meshFilter.transform.TransformPoint(vertex);
      minX = Mathf.Min(minX, world.x);
      minZ = Mathf.Min(minZ, world.z);
      maxX = Mathf.Max(maxX, world.x);
      maxZ = Mathf.Max(maxZ, world.z);
    }
  }
}
