/*
 * Unrelated helpers on a singleton component; none keep state, and the array and transform helpers
 * change what they are given.
 */
using UnityEngine;
public class Util : SingletonMonoBehaviour<Util>
{
  public GameObject[] ArrayShuffle(GameObject[] ary){
    // Makes ary.Length swaps of two random indices, which may coincide, in the passed array
    // itself.
    for (int i = 0; i < ary.Length; i++) {
      int p0 = Random.Range (0, ary.Length);
      int p1 = Random.Range (0, ary.Length);
      
      GameObject _tmp = ary [p0];
      ary [p0] = ary [p1];
      ary [p1] = _tmp;
    }
    return ary;
  }
  
  public string ZeroPadding(int number, int size){
    string numString = number.ToString ();
    // E.g. 7 with size 3 gives "007"; a longer string is left as is, and -5 gives "0-5".
    while (numString.Length < size) {
      numString = "0" + numString;
    }
    return numString;
  }
  
  public void Set2DRigidBody(Rigidbody rig){
    rig.constraints = RigidbodyConstraints.FreezePositionZ
        | RigidbodyConstraints.FreezeRotationX
        | RigidbodyConstraints.FreezeRotationY;
  }
  /// <summary>
  /// xで度数を求める
  /// </summary>
  public float XGetDegrees(float nDegrees) {
    // Adding 360 fixes negative remainders; e.g. -30 becomes 330.
    nDegrees %= 360;
    nDegrees += 360;
    nDegrees %= 360;
    return Mathf.Floor(nDegrees);
  }
  // 特定のgameObject以外をトレースしない
  public LayerMask CreateInclusionLayerMask(int l0, int l1 = -1, int l2 = -1, int l3 = -1, int l4 = -1)
  {
    // A -1 ends the list, so later layers are ignored; e.g. (8, 9) gives 768.
    if(l1 == -1)
    {
      return (1 << l0);
    }
    else if (l2 == -1) 
    {
      return (1 << l0 | 1 << l1);
    } 
    else if (l3 == -1) 
    {
      return (1 << l0 | 1 << l1 | 1 << l2);
    } 
    else if (l4 == -1) 
    {
      return (1 << l0 | 1 << l1 | 1 << l2 | 1 << l3);
    }
    return (1 << l0 | 1 << l1 | 1 << l2 | 1 << l3 | 1 << l4);
  }

  /// <summary>
  /// 特定のgameObject以外をトレースする
  /// </summary>
  /// <returns>The exception layer mask.</returns>
  /// <param name="l0">L0.</param>
  /// <param name="l1">L1.</param>
  /// <param name="l2">L2.</param>
  /// <param name="l3">L3.</param>
  /// <param name="l4">L4.</param>
  public LayerMask CreateExceptLayerMask(int l0, int l1 = -1, int l2 = -1, int l3 = -1, int l4 = -1)
  {
    if(l1 == -1)
    {     
      return (~(1 << l0));
    }
    else if (l2 == -1) 
    {
      return (~(1 << l0 | 1 << l1));
    } 
    else if (l3 == -1) 
    {
      return (~(1 << l0 | 1 << l1 | 1 << l2));
    } 
    else if (l4 == -1) 
    {
      return (~(1 << l0 | 1 << l1 | 1 << l2 | 1 << l3));
    }
    return (~(1 << l0 | 1 << l1 | 1 << l2 | 1 << l3 | 1 << l4));
  }

  /// <summary>
  /// 中の全てを消す
  /// </summary>
  public void RemoveChildren (Transform root) {
    // Destroy is deferred, so the children remain until the frame ends.
    foreach (Transform chiled in root) {
      GameObject.Destroy (chiled.gameObject);
    }
  }  
}
