/*
 * Result of a delete request; it holds only a success flag.
 */
using System;

namespace CrossCarrier.JalteVex.Model
{
	public class DeleteResponse
	{
		public Boolean success { get; set; }

		public DeleteResponse()
		{
		}
	}
}
