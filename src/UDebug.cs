using UnityEngine;

public class UDebug
{
  /// <summary>
  /// エディタ上でのみDebug.Logを出す
  /// @param message 表示にしたいテキスト
  /// </summary>
  public static void Log(object message){
    // Outside the editor the message is dropped, so player builds log nothing through here.
    if (Application.isEditor) { 
     Debug.Log(message); 
   }
  }
}
