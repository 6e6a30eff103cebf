/*
 * Shows another object's mesh on this object. SetOtherMeshObject finds the source's first
 * MeshFilter and MeshRenderer in it or its children and takes over that renderer's material and
 * sorting settings. After that, LateUpdate assigns the source's shared mesh every frame while
 * CopyOn is true. Start calls SetOtherMeshObject when OtherMeshObject is set in the Inspector.
 * StopCopy turns copying off and clears the mesh.
 */
using UnityEngine;

namespace FENVOLIA.Unity
{
  [RequireComponent(typeof(MeshFilter))]
  [RequireComponent(typeof(MeshRenderer))]
  [DisallowMultipleComponent]
  public class MeshCopier : MonoBehaviour
  {
    private MeshFilter _otherMeshFilter;
    private MeshRenderer _otherMeshRenderer;

    /// <summary>
    /// Becomes true only in SetOtherMeshObject; until then LateUpdate does nothing even if CopyOn
    /// is set.
    /// </summary>
    private bool _readyToCopy;
    private bool _meshCreated;

    private MeshFilter _myMeshFilter;
    private MeshRenderer _myMeshRenderer;

    public GameObject OtherMeshObject;

    public bool CopyOn;

    public void Awake()
    {
      _myMeshFilter = GetComponent<MeshFilter>();
      _myMeshRenderer = GetComponent<MeshRenderer>();
      _readyToCopy = false;
      _meshCreated = false;
    }

    public void Start()
    {
      if (OtherMeshObject != null)
        SetOtherMeshObject(OtherMeshObject);
    }

    public void SetOtherMeshObject(GameObject go)
    {
      OtherMeshObject = go;

      // GetComponentInChildren also checks go itself, so go's own MeshFilter wins over its
      // children's.
      _otherMeshFilter = go.GetComponentInChildren<MeshFilter>();

      _otherMeshRenderer = go.GetComponentInChildren<MeshRenderer>();

      _readyToCopy = true;

      // share material
      _myMeshRenderer.material = _otherMeshRenderer.sharedMaterial;

      // share sorting layer
      _myMeshRenderer.sortingLayerID = _otherMeshRenderer.sortingLayerID;
      // Matching the sorting layer and order makes this object draw where the source draws.
      _myMeshRenderer.sortingOrder = _otherMeshRenderer.sortingOrder;
    }

    public void StopCopy()
    {
      CopyOn = false;
      // Without clearing the mesh, the last copied mesh would stay visible.
      _myMeshFilter.mesh = null;
    }

    private void LateUpdate()
    {
      if (!_readyToCopy)
        return;

      if (!CopyOn)
        return;

      _meshCreated = true;

      // Runs in LateUpdate and reassigns every frame, so mesh changes made to the source during
      // Update are seen the same frame.
      _myMeshFilter.mesh = _otherMeshFilter.sharedMesh;
    }
  }
}
