/*
 * Holds the result of one slice: the sliced object, its world entry and exit points, and the child
 * objects produced.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteSlicer2DSliceInfo
{
	#region Member Variables
	
	/// <summary>
	/// Starts empty so ChildObjects is non-null until replaced.
	/// </summary>
	private List<GameObject> m_ChildObjects = new List<GameObject>();
	
	#endregion // Member Variables
	
	#region Properties
	
	public GameObject SlicedObject { get; set; }
	
	public Vector2 SliceEnterWorldPosition { get; set; }
	public Vector2 SliceExitWorldPosition { get; set; }
	
	public List<GameObject> ChildObjects
	{
		get { return m_ChildObjects; }
		set { m_ChildObjects = value; }
	}
	
	#endregion // Properties
}
