/*
 * Stores one game entry's UrlGame, NameIco, Id, Locked and Cost values behind plain get/set
 * properties.
 */
using UnityEngine;

public class GameItem
{
		public string UrlGame { get { return _urlGame;} set { _urlGame = value; } }
		public string NameIco { get { return _nameIco;} set { _nameIco = value; } }
		public int Id { get { return _id;} set { _id = value; } }
		public bool Locked { get { return _locked;} set { _locked = value; } }
		public int Cost { get { return _cost;} set { _cost = value; } }

		/// <summary>
		/// Backing fields are written without checks, so null strings or negative costs are kept as
		/// given.
		/// </summary>
		private string _urlGame;
		private string _nameIco;
		private int _id;
		private bool _locked;
		private int _cost;
}
