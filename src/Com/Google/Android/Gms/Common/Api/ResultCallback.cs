/*
 * Callback contract that is handed a result of a Result-implementing type R via onResult.
 */
using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api {
	public interface ResultCallback<R> where R :Result
	{
		void onResult(R arg_Result_1);
	}
}
