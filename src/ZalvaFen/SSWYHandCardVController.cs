/*
 * Hand-card view built over a root transform; all behaviour is inherited.
 */
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
	public class SSWYHandCardVController:SSWYHandCardBaseVController
	{
		public SSWYHandCardVController (Transform root):base(root){
			
		}
	}
}
