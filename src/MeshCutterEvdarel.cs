/*
 * Declares the data and components for splitting mesh objects: a component with a queue of
 * GameObjects to process, a material, a layer mask, a rigidbody and collider choice and lists of
 * spawned objects; a holder of per-vertex, per-edge and per-triangle records with upper and lower
 * array sets; and a component that keeps vertex, triangle and UV arrays next to the mesh it
 * renders. CreatingTexturesForObject queues work by appending the GameObject of whatever a raycast
 * hit to meshObjsToCutList. Each nested data class is marked Serializable, so Unity saves its
 * public fields and shows them in the inspector as part of the owning component.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class MeshCutterEvdarel : MonoBehaviour
{
	// Fields
	public List<GameObject> meshObjsToCutList;

	public Material matForMesh;

	private MeshDataHolder meshDataHolder;

	/// <summary>
	/// Unity keeps one bit per layer index 0 to 31, so an object on layer 8 is inside this mask
	/// when bit 1 &lt;&lt; 8, value 256, is set.
	/// </summary>
	public LayerMask cuttableLayerMask;

	public CuttingRbColliderMode cuttingRbColliderModeCurrent;

	public CuttingLayerAssignmode cuttingLayerAssignMode;

	public List<GameObject> spawnedObjsList;

	public List<GameObject> lastSpawnedObjsList;

	// Methods
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void CutAllMeshesInListWithDefaultRbCollider()
	{
	}
	public void CutAllMeshesInListWithCustomRbCollider(CuttingRbColliderMode _cuttingRbColliderModeCurrent)
	{
	}
	private void SetCuttingRbColliderMode(CuttingRbColliderMode _cuttingRbColliderModeCurrent)
	{
	}
	private void CutAllMeshesInList(CuttingRbColliderMode _cuttingRbColliderModeCurrent)
	{
	}
	public void AddGameobjecttoCuttingList(GameObject go)
	{
	}
	/// <summary>
	/// Takes the object the sword hit into the cutting list.
	/// </summary>
	public void CreatingTexturesForObject(SwordMeshUnitsAlignAndManage swordMeshUnitsAlignAndManage, RaycastHit raycastHit, Material materialForCut)
	{
		// RaycastHit.transform belongs to the hit rigidbody when the collider has one, otherwise
		// to the collider, so a child collider under a rigidbody queues the rigidbody's object.
		// List.Add does no duplicate check, so one object hit twice is queued twice, and a null
		// meshObjsToCutList throws a NullReferenceException.
		meshObjsToCutList.Add(raycastHit.transform.gameObject);
	}
	public void RemoveGameobjecttoCuttingList(GameObject go)
	{
	}
	private void CutMesh(GameObject _meshObjToCut, CuttingRbColliderMode _cuttingRbColliderModeCurrent)
	{
	}
	public bool LayerCheckMeshCuttingLayerOrNot(GameObject go)
	{
		return default(bool);
	}
	public void CreateMeshObjAndAssignScripts(GameObject meshObjToCut)
	{
	}
	public Vector3[] MeshVerticesScaleSimplify(GameObject meshObj, Vector3[] vertices)
	{
		return null;
	}
	public GameObject CreateMeshFromData(Vector3[] vertices, int[] trinagles, Vector2[] uvs, GameObject meshobjectToCut)
	{
		return null;
	}
	public void AddRigidBody(GameObject go)
	{
	}
	public void AddMeshCollider(GameObject go)
	{
	}
	public void AddBoxCollider(GameObject go)
	{
	}
	public void AddCapsuleCollider(GameObject go)
	{
	}
	public void DeleteSpawnedObjs()
	{
	}
	public Vector3 AveragePosOfAVector3Array(Vector3[] vecs)
	{
		return default(Vector3);
	}
	/// <summary>
	/// Unity saves fields of this enum as the integers written here, so renumbering members changes
	/// what existing components, such as cuttingRbColliderModeCurrent, read back; a new member
	/// needs a new number, for example 5.
	/// </summary>
	public enum CuttingRbColliderMode
	{
		// Fields
		noRb = 0,
		RbWithBoxCollider = 1,
		RbWithMeshCollider = 2,
		noRbMeshCollider = 3,
		noRbCapsuleCollider = 4
	}

	/// <summary>
	/// Saved by integer value as well, so DefaultLayer must stay 0 and CuttingLayer 1 for already
	/// saved components to keep their choice.
	/// </summary>
	public enum CuttingLayerAssignmode
	{
		// Fields
		DefaultLayer = 0,
		CuttingLayer = 1
	}

}
public class MeshDataHolder : MonoBehaviour
{
	// Fields
	[Header("Added")]
	public List<AddedVertsAndTrisClass> addedVertsAndTrisClasses;

	/// <summary>
	/// SerializeField makes Unity save this private list and show it in the inspector while other
	/// classes still cannot reach it.
	/// </summary>
	[SerializeField]
	private List<AddedVertsAndTrisClass> addedVertsAndTrisClassesSortedList;

	public List<int> addedTrianglesUpList;

	public List<int> addedTrianglesDownList;

	public MeshDataHolder.MeshArrayData meshArrayDataUpper;

	public MeshDataHolder.MeshArrayData meshArrayDataLower;

	// Methods
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void ResetAllData()
	{
	}
	public void CutMesh(GameObject meshObjToCut, MeshCutterEvdarel meshCutterEvdarel, MeshCutterEvdarel.CuttingRbColliderMode _cuttingRbColliderModeCurrent)
	{
	}
	private void DetectandSeparateIntersectedTris()
	{
	}
	private List<GameObject> CreateNewSeparateMeshes(MeshCutterEvdarel meshCutterEvdarel, GameObject meshObjToCut)
	{
		return null;
	}
	private void AddAVertAndTrisClass(EdgeClass e)
	{
	}
	public void TraverseAndExtractData(Mesh mesh, GameObject meshObjToCut)
	{
	}
	private EdgeClass EdgeClassReduceDuplicationAndReturnWhichToAdd(EdgeClass edgeClass)
	{
		return null;
	}
	private void EdgeClassReduceDuplicationFind(EdgeClass edgeClass)
	{
	}
	private bool MeshHasVericesInBothSidesofBladeorNot(MeshFilter mF)
	{
		return default(bool);
	}
	public Vector3 centerOfAddedVertices;

	public List<Vector3> verticesList;

	public List<Vector2> uvsList;

	public List<int> trianglesList;

	public List<VertexClass> vertexClassesList;

	public List<TrianglesClass> trianglesClassesList;

	public List<EdgeClass> edgeClassesList;

	public List<TrianglesClass> upperTrianglesClassesList;

	public List<TrianglesClass> lowerTrianglesClassesList;

	public List<TrianglesClass> intersectedTrianglesClassesList;

	public List<EdgeClass> intersectedEdgeClassesList;

	/// <summary>
	/// Unity serializes each instance of this class inline with its owner, so meshArrayDataUpper
	/// and meshArrayDataLower are separate objects after loading even if they were once set to the
	/// same instance.
	/// </summary>
	[System.Serializable]
	public class MeshArrayData
	{
		// Fields
		public Vector3[] vertices;

		public int[] triangles;

		public Vector2[] uvs;

		public List<ShortListingMeshdata> shortListingMeshdatas;
	}

	[System.Serializable]
	public class ShortListingMeshdata
	{
		// Fields
		public bool isListed;

		public int serialIndex;

		public int oldTrisIndex;

		public Vector3 vertex;

		public Vector3 uv;
	}

	[System.Serializable]
	public class AddedVertsAndTrisClass
	{
		// Fields
		public Vector3 vertexPos;

		public Vector2 uv;

		public int triangleIndex;

		public Vector3 localPosFromBlade;

		public float degFromInitialMember;
	}

	[System.Serializable]
	public class VertexClass
	{
		// Fields
		public int serialIndex;

		public Vector3 pos;

		public int vertUpOrDown;
	}

	[System.Serializable]
	public class TrianglesClass
	{
		// Fields
		public int serialIndex;

		/// <summary>
		/// Header only adds an inspector label above this field and changes neither saving nor
		/// behaviour.
		/// </summary>
		[Header("Vertices")]
		public int vert0Index;

		public int vert1Index;

		public int vert2Index;

		[Header("Edges")]
		public int edge0Index;

		public int edge1Index;

		public int edge2Index;

		[Header("Avg")]
		public Vector3 avgPos;

		public bool isUpper;

		public bool isIntersected;

		public bool isLower;

		public int vert0UpOrDown;

		public int vert1UpOrDown;

		public int vert2UpOrDown;

		public string intersectedIndicesString;

		public List<Vector3> newVertsPos;
	}

	[System.Serializable]
	public class EdgeClass
	{
		// Fields
		public int serialIndex;

		[Header("Vertices")]
		public int vert0Index;

		public int vert1Index;

		[Header("tris")]
		public List<int> triangleClassIndicesList;

		[Header("Avg")]
		public Vector3 avgPos;

		[Header("IntersectionRelated")]
		public bool isIntersected;

		public Vector3 intersectionPos;

		public Vector2 intersectionUv;

		public Vector3 intersectionLocalPosFromBlade;

		public int addedVertexIndex;

		public EdgeClass firstDuplicateOfThisClass;

		public int firstDuplicateOfThisClassIndex;
	}
}
/// <summary>
/// Adding this component makes Unity also add a MeshRenderer and MeshFilter if absent and blocks
/// removing them while it stays attached, so GetComponent for either always finds one.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class MeshMakerFromData : MonoBehaviour
{
	// Fields
	public Mesh mesh;

	public Vector3[] vertices;

	/// <summary>
	/// When these arrays go into a Unity Mesh, triangles must hold indices into vertices in groups
	/// of three, for example 6 entries for 2 triangles, and uvs must have one entry per vertex.
	/// </summary>
	public int[] triangles;

	public Vector2[] uvs;

	private MeshFilter meshFilter;

	private MeshRenderer meshRenderer;

	private Material meshMat;

	// Methods
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void CreatMeshFromData(Vector3[] _vertices, int[] _trinagles, Vector2[] _uvs, Material mat)
	{
	}
	private void CreateMeshFromLocalData()
	{
	}
}
