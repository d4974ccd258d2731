/*
 * Checks the stored-block encoder's exact bytes and how much input it consumes. Also checks a
 * timer's interval toggling and that paused time is left out, using simulated waits.
 */
using Unity.IO.Compression;
using UnityEngine;
using Xunit;

public class CoreTests
{
	private static byte[] Block(bool isFinal, DeflateInput input)
	{
		byte[] buffer = new byte[32];
		OutputBuffer output = new OutputBuffer();
		output.UpdateBuffer(buffer);
		new CopyEncoder().GetBlock(input, output, isFinal);
		// Slicing to BytesWritten drops the unused tail of the 32-byte buffer.
		return buffer[..output.BytesWritten];
	}

	[Fact]
	public void CopyEncoderWritesStoredBlocks()
	{
		DeflateInput input = new DeflateInput { Buffer = new byte[] { 9, 1, 2, 3, 4, 5 }, StartIndex = 1, Count = 5 };
		// Final bit 0x01, length 5 little-endian, its complement 0xFFFA, then the five bytes after
		// StartIndex 1.
		Assert.Equal(new byte[] { 0x01, 0x05, 0x00, 0xFA, 0xFF, 1, 2, 3, 4, 5 }, Block(true, input));
		Assert.Equal(0, input.Count);
		Assert.Equal(new byte[] { 0x00, 0x00, 0x00, 0xFF, 0xFF }, Block(false, null));
	}

	[Fact]
	public void TimerSubtractsPausesAndTogglesOncePerInterval()
	{
		Game.Reset();
		Game.Load("Empty");
		Timer timer = new Timer();
		timer.SetTimeDuration(2);
		timer.StartTimer();
		Program.Wait(1.5f);
		Assert.False(timer.Toggle());
		Program.Wait(0.6f);
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		Program.Wait(7.9f);
		timer.pause();
		Program.Wait(3f);
		timer.resume();
		// 7.9 s after the first 2.1 s gives 10 s, because the 3 s spent paused are excluded.
		Assert.Equal(10f, timer.GetElapsedSeconds(), 2);
		Assert.Equal(1, timer.GetToggleCount());
	}
}
