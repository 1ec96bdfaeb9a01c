/*
 * Groups size, scale, position, Name and an Expanded flag; only Expanded has an explicit backing
 * field.
 */
using UnityEngine;

public class ItemViewParam
{
		public Vector2 size { get; set; } 
		public Vector3 scale { get; set; } 
		public Vector2 position { get; set; } 
		public string Name { get; set; } 
		public bool Expanded { get{ return expanded;} set {expanded = value;} } 

		private bool expanded;
}
