/*
 * Builds per-step velocity sequences as lazy enumerators layered on other enumerators. Accel keeps
 * a running sum of accelerations from zero, AccelByRatio repeatedly multiplies a starting value,
 * and Angle rotates each source vector by a matching angle. Inputs advance only as the result is
 * enumerated, and every result ends as soon as an input ends.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UrMotion{
	public static class Velocity {
		public static IEnumerator<V> Constant<V>(V val){
			return Source.Constant<V>(val);
		}
		/// <summary>
		/// Accelerations 1, 1, 1 give velocities 1, 2, 3; the first yielded value already includes
		/// the first acceleration.
		/// </summary>
		public static IEnumerator<float> Accel(IEnumerator<float> a){
			float v = 0;
			while(a.MoveNext()){
				v += a.Current;
				yield return v;
			}
		}
		public static IEnumerator<Vector2> Accel(IEnumerator<Vector2> a){
			Vector2 v = new Vector2();
			while(a.MoveNext()){
				v += a.Current;
				yield return v;
			}
		}
		public static IEnumerator<Vector3> Accel(IEnumerator<Vector3> a){
			Vector3 v = new Vector3();
			while(a.MoveNext()){
				v += a.Current;
				yield return v;
			}
		}
		public static IEnumerator<Vector4> Accel(IEnumerator<Vector4> a){
			Vector4 v = new Vector4();
			while(a.MoveNext()){
				v += a.Current;
				yield return v;
			}
		}
		/// <summary>
		/// A start of 10 with ratios 0.5, 0.5 gives 5, then 2.5. The start value itself is never
		/// yielded.
		/// </summary>
		public static IEnumerator<float> AccelByRatio(float iv, IEnumerator<float> a){
			float v = iv;
			while(a.MoveNext()){
				v *= a.Current;
				yield return v;
			}
		}
		public static IEnumerator<Vector2> AccelByRatio(Vector2 iv, IEnumerator<float> a){
			Vector2 v = iv;
			while(a.MoveNext()){
				v *= a.Current;
				yield return v;
			}
		}
		public static IEnumerator<Vector3> AccelByRatio(Vector3 iv, IEnumerator<float> a){
			Vector3 v = iv;
			while(a.MoveNext()){
				v *= a.Current;
				yield return v;
			}
		}
		public static IEnumerator<Vector4> AccelByRatio(Vector4 iv, IEnumerator<float> a){
			Vector4 v = iv;
			while(a.MoveNext()){
				v *= a.Current;
				yield return v;
			}
		}
		/// <summary>
		/// Rotates in the XY plane around Z by degrees. Because source is advanced first, it may
		/// consume one extra element when angle runs out.
		/// </summary>
		public static IEnumerator<Vector2> Angle(IEnumerator<Vector2> source, IEnumerator<float> angle){
			while(source.MoveNext() && angle.MoveNext()){
				yield return Quaternion.Euler(0, 0, angle.Current) * source.Current;
			}
		}
		/// <summary>
		/// Angle components are Euler angles in degrees and are applied to each source vector in
		/// step.
		/// </summary>
		public static IEnumerator<Vector3> Angle(IEnumerator<Vector3> source, IEnumerator<Vector3> angle){
			while(source.MoveNext() && angle.MoveNext()){
				yield return Quaternion.Euler(angle.Current) * source.Current;
			}
		}
	}
}
