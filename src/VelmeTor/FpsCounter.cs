/*
 * Pairs a UI Text reference with a public float named fps, both assignable in the Inspector or by
 * other code; Unity calls Start once and Update every frame on this MonoBehaviour.
 */
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

namespace VelmeTor
{
	[Token(Token = "0x20000DD")]
	public class FpsCounter : MonoBehaviour
	{
		[Token(Token = "0x40005B4")]
		[FieldOffset(Offset = "0x18")]
		public Text fpsText;

		[Token(Token = "0x40005B5")]
		[FieldOffset(Offset = "0x20")]
		public float fps;

		[Token(Token = "0x60004C9")]
		[Address(RVA = "0x155578C", Offset = "0x155578C", VA = "0x155578C")]
		private void Start()
		{
		}

		[Address(RVA = "0x15557F0", Offset = "0x15557F0", VA = "0x15557F0")]
		[Token(Token = "0x60004CA")]
		private void Update()
		{
		}

		[Token(Token = "0x60004CB")]
		[Address(RVA = "0x15557F4", Offset = "0x15557F4", VA = "0x15557F4")]
		public void CountFps()
		{
		}
	}
}
