/*
 * Defines a vertex that holds only a position, with its byte size and the single element a
 * VertexDeclaration needs to describe it.
 */
#region Using Statements
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
#endregion
namespace TerrainLOD.Components {
	#region VertexPosition
	public struct VertexPosition {
		#region Properties
		public Vector3 Position;
		#endregion
		#region Constructor
		public VertexPosition(Vector3 Position) {
			this.Position = Position;
		}
		#endregion
		#region Vertex Declaration
		/// <summary>
		/// 12 bytes, one Vector3, matching the Position element at offset 0.
		/// </summary>
		public readonly static int SizeInBytes = 3 * sizeof(float);
		public readonly static VertexElement[] VertexElements = new VertexElement[] {
            new VertexElement( 0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0)
        };
		#endregion
	}
	#endregion
}
