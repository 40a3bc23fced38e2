/*
 * Holds one game entry's name, link and icon link as strings behind read-write properties; the
 * parameterless constructor starts all three as empty strings.
 */
using UnityEngine;

public class Listgame {
	
	string name,link,linkimg;
	
	public Listgame ()
	{
		name = string.Empty;
		link = string.Empty;
		linkimg = string.Empty;
	}
	
	public Listgame (string _name,string _link, string _linkimg)
	{
		name = _name;
		link = _link;
		linkimg = _linkimg;
	}
	
	public string Name {
		set {
			name = value;
		}
		get {
			return name;
		}
	}
	
	public string Link {
		set {
			link = value;
		}
		get {
			return link;
		}
	}
	
	public string Linkimg {
		set {
			linkimg = value;
		}
		get {
			return linkimg;
		}
	}
}
