using System.IO;
using System.Collections.Generic;

/// <summary>
/// One answer from the server: its header and a reader over its body.
/// </summary>
public class SJNetBuffPrc
{
	public BinaryReader m_br;
	public ushort size;
	public ushort kind;
	public ushort result;

	public void Set(ushort size, ushort kind, ushort result, byte[] body)
	{
		this.size = size;
		this.kind = kind;
		this.result = result;
		m_br = new BinaryReader(new MemoryStream(body));
	}
}

/// <summary>
/// The pool of answer buffers: GetObj takes one, ReturnObj gives it back.
/// </summary>
public class SJNetBuffMng
{
	Stack<SJNetBuffPrc> m_Free = new Stack<SJNetBuffPrc>();

	public SJNetBuffPrc GetObj()
	{
		lock (m_Free)
		{
			return m_Free.Count > 0 ? m_Free.Pop() : new SJNetBuffPrc();
		}
	}

	public void ReturnObj(SJNetBuffPrc obj)
	{
		lock (m_Free)
		{
			m_Free.Push(obj);
		}
	}
}
