/*
 * Holds the product ID, receipt, timestamp, token and order ID of one purchase as public fields.
 * Two constructors are provided, one of which omits the token and order ID.
 */
using UnityEngine;

public class CloudPurchaseData
{
    public string productIdentifier;
    public string receipt;
    public string timeStamp;
    public string token;
    public string order_id;

    public CloudPurchaseData(string _productId, string _receipt,string _timestamp){
        this.productIdentifier = _productId;
        this.receipt = _receipt;
        this.timeStamp = _timestamp;
        // The shorter constructor sets token and order_id to empty strings instead of leaving them
        // null.
        this.token = string.Empty;
        this.order_id = string.Empty;
    }   

    public CloudPurchaseData(string _productId, string _receipt,string _timestamp,string _token,string _order_id){
        this.productIdentifier = _productId;
        this.receipt = _receipt;
        this.timeStamp = _timestamp;
        this.token = _token;
        this.order_id = _order_id;
    }  
}
