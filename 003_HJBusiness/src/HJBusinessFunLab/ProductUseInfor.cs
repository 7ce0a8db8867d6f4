/*
 * Turns the server's product-usage reply into a one-row DataSetProductInfo and passes it to
 * HJBusinessControl. On failure it passes a localized common error with a null data set instead.
 * On success, commandArgs[1] to [4] fill the expire, trial, start and operator-count fields.
 */
using HJCommon;
using HJCommon.Communication;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJBusiness.HJBusinessFunLab
{
	public class ProductUseInfor
	{
		public void OnDownloadProductUserInfo(HJBusinessMsgProcess.BMsgPack receivePack)
		{
			MsgPack msgPack = receivePack.msgPack;
			RecordItem[] datas = msgPack.datas;
			if( msgPack.commandArgs[0]!="0")
			{
				string strMsg = HJCommon.Helper.ResourceHelper.Instance.GetString("SBusinessCommonError");
				HJBusinessControl.HjBusinessControlInstance.OnDownloadProductUserInfo(strMsg, null);
			}
			else
			{
				
				// A new data set is built for each reply, separate from the local data-access
				// tables.
				DataSetProductInfo ds = new DataSetProductInfo();
				DataSetProductInfo.ProductInfoRow dr = ds.ProductInfo.NewProductInfoRow();
				dr.ExpireTime = msgPack.commandArgs[1];
				dr.TrialTime = msgPack.commandArgs[2];
				dr.StartTime = msgPack.commandArgs[3];
				dr.OperCount = msgPack.commandArgs[4];				
				ds.ProductInfo.AddProductInfoRow(dr);
				
				HJBusinessControl.HjBusinessControlInstance.OnDownloadProductUserInfo("",ds);
			}
		}
	}
}
