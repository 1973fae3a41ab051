/*
 * Wraps NCMB callback calls (save, fetch, delete and query) as UniRx observables. Each emits one
 * value and completes when the callback's error is null, or reports that error otherwise.
 * Observable.Create runs its body for each subscriber, so every subscription sends its own
 * request.
 */
using System;
using System.Collections.Generic;
using NCMB;
using UnityEngine;
using UniRx;

/// <summary>
/// 拡張メソッドを定義するクラス
/// </summary>
public static class ObservableNCMBObject
{
	/// <summary>
	/// 保存.
	/// </summary>
	/// <param name="data">Data.</param>
	public static IObservable<NCMBObject> SaveAsync(NCMBObject data)
	{
		return Observable.Create<NCMBObject>(
			obs => {
				data.SaveAsync((e) =>
				{
					if (e == null)
					{
						obs.OnNext(data);
						obs.OnCompleted();
					}
					else
					{
						obs.OnError(e);
					}
				});
				// The returned disposable does nothing, so disposing the subscription does not
				// touch a request already sent.
				return Disposable.Create(() => {});
			});
	}
	/// <summary>
	/// ダウンロード.
	/// </summary>
	/// <returns>The async.</returns>
	/// <param name="data">Data.</param>
	public static IObservable<NCMBObject> LoadAsync(NCMBObject data){
		return Observable.Create<NCMBObject>(
			obs => {
				data.FetchAsync((e) =>
					{
						if (e == null)
						{
							// The emitted value is the same instance that was passed in, not a new
							// object.
							obs.OnNext(data);
							obs.OnCompleted();
						}
						else
						{
							obs.OnError(e);
						}
					});
				return Disposable.Create(() => {});
			});

	}
	/// <summary>
	/// データ削除.
	/// </summary>
	/// <param name="data">Data.</param>
	public static IObservable<NCMBObject> DeleteAsync(NCMBObject data){
		return Observable.Create<NCMBObject>(
			obs => {
				data.DeleteAsync((e) =>
					{
						if (e == null)
						{
							// The deleted object passed in is emitted as the success value.
							obs.OnNext(data);
							obs.OnCompleted();
						}
						else
						{
							obs.OnError(e);
						}	
					});
				return Disposable.Create(() => {});
			});	
	}
	/// <summary>
	/// サーバから指定したデータを取得.
	/// </summary>
	/// <returns>The async.</returns>
	/// <param name="query">Query.</param>
	public static IObservable<List<NCMBObject>> FindAsync(NCMBQuery<NCMBObject> query){
		return Observable.Create<List<NCMBObject>>(
			obs => {
				query.FindAsync((objList, e) =>
					{
						if (e == null)
						{
							// The whole result list arrives as a single OnNext, not item by item.
							obs.OnNext(objList);
							obs.OnCompleted();
						}
						else
						{
							obs.OnError(e);
						}	
					});
				return Disposable.Create(() => {});
			});
	}
}
