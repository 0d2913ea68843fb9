/*
 * Enumerates four animation modes: none, random, loop and ping-pong.
 */
using System;
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
	public enum LightningBoltAnimationMode
	{
		None,
		Random,
		Loop,
		PingPong
	}








}
