/*
 * Holds flow, head and volume at one point on a pipe, with Pipe as an int and Node as a float. All
 * values start at zero and are set through the setters.
 */
namespace Syrofen.Calculations.Hammer.HOFReader
{
	public class HammerPointAnimationResultData : IHammerPointAnimationResultData
	{
		private int m_pipe = 0;
		private float m_node = 0;
		private float m_flow = 0;
		private float m_head = 0;
		private float m_volume = 0;

		public HammerPointAnimationResultData()
		{
		}

		#region IPointResultData Members

		public int Pipe
		{
			get { return m_pipe; }
			set { m_pipe = value; }
		}

		public float Node
		{
			get { return m_node; }
			set { m_node = value; }
		}

		public float Flow
		{
			get { return m_flow; }
			set { m_flow = value; }
		}

		public float Head
		{
			get { return m_head; }
			set { m_head = value; }
		}

		public float Volume
		{
			get { return m_volume; }
			set { m_volume = value; }
		}

		#endregion
	}
}
