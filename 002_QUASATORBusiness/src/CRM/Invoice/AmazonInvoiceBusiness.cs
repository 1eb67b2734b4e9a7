/*
 * Builds the data for an Amazon order invoice from one SQL batch and returns it as a DataSet.
 * GetDataForAmazonInv runs the batch with the seller and order ids. It throws when the seller has
 * no invoice setting or the order is not stored. When the stored buyer email or item prices are
 * blank, it asks Amazon_OrderBusiness to pull the order or its items from Amazon again. After any
 * such pull it runs the same batch once more, then fills every empty label column of the header
 * rows with default text picked by the row's marketplace id. The connection string sits on the
 * inherited tokenResponse and is decrypted at each query.
 */
namespace QUASATOR.Business.CRM.Invoice
{
    using Newtonsoft.Json;
    using QUASATOR.Business.Request;
    using QUASATOR.Common;
    using QUASATOR.DAL;
    using QUASATOR.Model.Response;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Depends on the inherited tokenResponse for its connection string. The same token object is
    /// handed to every Amazon_OrderBusiness it creates, so those calls work against the same
    /// database.
    /// </summary>
    public class AmazonInvoiceBusiness : BaseBussiness
    {
        /// <summary>
        /// Writes MainDBConn from the base class into the inherited token's DBconnstr. Queries in
        /// GetDataForAmazonInv decrypt that value before connecting.
        /// </summary>
        public AmazonInvoiceBusiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Takes over the caller's token as a whole, including its connection string, in place of
        /// the inherited one.
        /// </summary>
        public AmazonInvoiceBusiness(QUASATOR.Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// Returns four tables in batch order. Table 0 holds the header rows: invoice settings
        /// joined with the order and the seller's Amazon_Account, plus the computed money columns.
        /// Table 1 holds the order item rows. Tables 2 and 3 each hold a single count used for the
        /// checks below.
        /// </summary>
        public DataSet GetDataForAmazonInv(string sellerId, string orderId)
        {
            // Both names are bound in every statement of the batch. The same array is passed again
            // when the batch is re-run after a refresh from Amazon.
            SqlParameter[] parameters = { new SqlParameter("@SellerId",sellerId), new SqlParameter("@orderId", orderId) };
            StringBuilder strSql = new StringBuilder();
           // The first select adds up goods plus shipping minus discounts. It reads
           // Amazon_AllOrdersReport when any item has a matching report row, and Amazon_OrderItems
           // otherwise. If the order total differs from that sum, prices are taken to exclude tax,
           // and shipping is summed again with its tax. Example: price 100, shipping 10, shipping
           // tax 2 and total 122 give a sum of 110, which differs from 122, so shipping becomes
           // 12; a total of 110 keeps shipping at 10. A null sum or total makes the comparison
           // unknown, so no recompute happens.
           strSql.Append(@"declare @Amount decimal(18,2) 
declare @Sum decimal(18,2) 
declare @ShippingPrice decimal(18,2) 
select  @Sum=case when min(a.AmazonOrderItemCode) is null then sum((i.Price+i.ShippingPrice-i.ShippingDiscount)) else sum(a.itemprice-isnull(a.itempromotiondiscount,0)+isnull(a.shippingprice,0)-isnull(a.shippromotiondiscount,0)) end 
                        ,@ShippingPrice=case when min(a.AmazonOrderItemCode) is null then sum((i.ShippingPrice-i.ShippingDiscount))else sum(isnull(a.shippingprice,0)-isnull(a.shippromotiondiscount,0)) end,
                        @Amount=min(s.OrderAmount )  from Amazon_OrderItems i 
                        inner join Amazon_Orders s on s.orderId =i.orderid 
                        left join Amazon_AllOrdersReport a on a.SellerID =s.SellerID and a.amazonorderid =s.OrderId and a.AmazonOrderItemCode=i.OrderItemId 
                        where s.SellerId=@SellerId and i.OrderId=@orderId 
---价格有包含税金和不包含税金两种情况，如果价格+运费等于总金额则价格包含税金，计算总运费时不用再把运费税金加上，如果价格不包含税金要加上税金---- 
 
 
---价格不含税，重新计算运费--- 
if(@Amount <>@Sum) 
  select @ShippingPrice=case when min(a.AmazonOrderItemCode) is null then sum((i.ShippingPrice+i.ShippingTax-i.ShippingDiscount)) else sum(isnull(a.shippingprice,0)-isnull(a.shippromotiondiscount,0) +isnull(a.ShippingTax,0)) end  from Amazon_OrderItems i inner join Amazon_Orders s on s.orderId =i.orderid 
                        left join Amazon_AllOrdersReport a on a.SellerID =s.SellerID and a.amazonorderid =s.OrderId and a.AmazonOrderItemCode=i.OrderItemId   
                        where s.SellerId=@SellerId and i.OrderId=@orderId 
 
select i.*,s.OrderId ,  CAST (( s.OrderAmount-@ShippingPrice) as  decimal(18,2)) as PriceValue ,CAST ( ( s.OrderAmount-@ShippingPrice)/(1+Isnull(i.VATRate,0)/100.00) as  decimal(18,2)) as PriceExVAT, CAST (@ShippingPrice as decimal(18,2)) as ShippingValue, CAST (@ShippingPrice/(1+Isnull(i.VATRate,0)/100.00) as decimal(18,2)) as ShippingExVATValue,(s.OrderAmount-CAST ( ( s.OrderAmount-@ShippingPrice)/(1+Isnull(i.VATRate,0)/100.00) as  decimal(18,2))-CAST (@ShippingPrice/(1+Isnull(i.VATRate,0)/100.00) as decimal(18,2))) as VATValue,s.OrderAmount as AmountValue, s.ShippingName as RecipientsName ,s.ShippingCountryCode RecipientsCountry,s.ShippingState  RecipientsState,s.ShippingCity RecipientsCity,s.ShippingStreet1  RecipientsAddress1,s.ShippingStreet2 RecipientsAddress2,s.ShippingPostalCode  RecipientsPostalCode ,s.BuyerEmail,CONVERT(varchar(100), s.PurchaseDate, 106) PurchaseDate,a.MarketplaceId ,CONVERT(varchar(100), GETDATE(), 106) InvoiceDate from Amazon_InvoiceSetting i 
inner join Amazon_Orders s on s.SellerID =i.SellerID    
inner join Amazon_Account a on a.SellerID =i.SellerID    
where s.SellerId=@SellerId and s.OrderId =@orderId 

select  i.OrderId, OrderedQuantity as Qty,SellerSKU  Sku, Title Description, i.* from Amazon_OrderItems i inner join Amazon_Orders s on s.orderId =i.orderid where SellerId=@SellerId and i.OrderId=@orderId  

select COUNT(*) from Amazon_InvoiceSetting where SellerId=@SellerId  
 
select COUNT(*) from Amazon_Orders where SellerId=@SellerId and OrderId=@orderId 
");
            // Table 0 splits the order total with the row's VATRate, where a null rate counts as
            // 0. Example: total 119.00, shipping 11.90, rate 19. PriceValue is 107.10 and
            // PriceExVAT is 107.10/1.19 = 90.00. ShippingExVATValue is 11.90/1.19 = 10.00.
            // VATValue is the remainder, 119.00-90.00-10.00 = 19.00, so rounding differences end
            // up in the VAT figure.
            DataSet ds  = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
          
            // Table 2 is the seller's invoice setting count. When it is zero, the method stops
            // here, before any call to Amazon, with a message asking the user to set up invoices
            // under the account authorization settings.
            if (Convert.ToInt32(ds.Tables[2].Rows[0][0].ToString().Trim()) == 0)
            {
                throw new Exception("请先到系统设置->Amazon账号授权->操作 进行发票设置！");
            }
            // Table 3 counts the stored order. A missing order is never fetched from Amazon; the
            // method fails instead.
            if (Convert.ToInt32(ds.Tables[3].Rows[0][0].ToString().Trim()) == 0)
            {
                throw new Exception("发票生成失败，订单数据不存在！");
            }
            //实时从亚马逊获取订单详情及商品详情
            bool isReTrived = false;
            //根据订单号获取后台账户信息
            QUASATOR.Model.SystemManage.Amazon_Account amazonAccount = new Amazon_OrderBusiness(tokenResponse).GetAmazonAccountByOrderID(orderId);
            // Reads the first header row, so table 0 must have a row by now. That needs an invoice
            // setting, the order and an Amazon_Account row for the seller. A blank buyer email is
            // taken as a sign that the order details are incomplete.
            if (ds.Tables[0].Rows[0]["BuyerEmail"].ToString().Trim() == "")
            {
                // Any refresh sets this flag. The batch is then re-run once, however many
                // refreshes took place.
                isReTrived = true;
                //调用接口重取订单详细
                try
                {
                    // Any failure here is rethrown as a new exception that keeps only the inner
                    // message behind a sync-error prefix, so the original stack trace is not
                    // carried along.
                    new Amazon_OrderBusiness(tokenResponse).GetOrderByOrderID(Amazon_OrderBusiness.GetOrderService(amazonAccount),
                        amazonAccount, orderId);
                }
                catch (Exception ex)
                {
                    throw new Exception("同步订单数据出错：" + ex.Message);
                }                
            }
            // Checks only the first item row, and compares its Price as text. A price that prints
            // other than exactly 0.00 does not trigger a refresh. Unlike the order refresh above,
            // an exception from this call reaches the caller unchanged.
            if (ds.Tables[1].Rows.Count == 0 || ds.Tables[1].Rows[0]["Price"].ToString().Trim() == "0.00")
            {
                isReTrived = true;
                //重取订单商品明细
                new Amazon_OrderBusiness(tokenResponse).ListOrderItemsByOrderID(Amazon_OrderBusiness.GetOrderService(amazonAccount),
                       amazonAccount, orderId, false);
            }
            // The re-run replaces all four tables. The setting and order count checks are not
            // repeated on the new result.
            if (isReTrived)
            {
                //重取数据
                ds = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
            }
            // Fills in only the label columns that are empty or whitespace. Labels already stored
            // in Amazon_InvoiceSetting are kept. Values written here change only the rows of the
            // returned DataSet.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Table 0 can hold several rows when the seller has several invoice setting or
                // account rows. Each row gets its defaults on its own, based on its own
                // marketplace id.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow row = ds.Tables[0].Rows[i];
                    // The id comparison is exact and case-sensitive after trimming. Rows with this
                    // id get German default labels.
                    if (row["marketplaceid"].ToString().Trim() == "A1PA6795UKMFR9")
                    {
                        if (row["UnitPriceExclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceExclVATTitle"] = "Stückpreis(ausg. MwSt.)";
                        }
                        if (row["UnitPriceInclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceInclVATTitle"] = "Stückpreis(inkl. MwSt.)";
                        }
                        if (row["VATRateTitle"].ToString().Trim() == "")
                        {
                            row["VATRateTitle"] = "MwSt.-Satz";
                        }
                        if (row["SubTotalInclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalInclVATTitle"] = "SubTotal(inkl. MwSt.)";
                        }
                        if (row["SubTotalExclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalExclVATTitle"] = "SubTotal(ausg. MwSt.)";
                        }
                        if (row["VATSubTotalTitle"].ToString().Trim() == "")
                        {
                            row["VATSubTotalTitle"] = "MwSt. SubTotal";
                        }
                        if (row["OrderDateTitle"].ToString().Trim() == "")
                        {
                            row["OrderDateTitle"] = "Datum der Bestellung";
                        }
                        if (row["OrderNoTitle"].ToString().Trim() == "")
                        {
                            row["OrderNoTitle"] = "OBestell-Nr.";
                        }
                        if (row["InvDateTitle"].ToString().Trim() == "")
                        {
                            row["InvDateTitle"] = "Datum der Rechnung";
                        }
                        if (row["DeliveryTitle"].ToString().Trim() == "")
                        {
                            row["DeliveryTitle"] = "Lieferung";
                        }
                        if (row["ShippingChargeTitle"].ToString().Trim() == "")
                        {
                            row["ShippingChargeTitle"] = "Fracht";
                        }
                        if (row["GiftWrapTitle"].ToString().Trim() == "")
                        {
                            row["GiftWrapTitle"] = "Gebühr für die Verpackung";
                        }
                        if (row["PromotionsTitle"].ToString().Trim() == "")
                        {
                            row["PromotionsTitle"] = "Förderung";
                        }
                    }
                    else if (row["marketplaceid"].ToString().Trim() == "A13V1IB3VIYZZH")
                    {
                        // Rows with this id get French labels for the VAT columns. The date, order
                        // number, delivery, shipping, gift wrap and promotion labels stay in
                        // English.
                        if (row["UnitPriceExclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceExclVATTitle"] = "Prix unitaire (excl. TVA)";
                        }
                        if (row["UnitPriceInclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceInclVATTitle"] = "Prix unitaire (incl. TVA)";
                        }
                        if (row["VATRateTitle"].ToString().Trim() == "")
                        {
                            row["VATRateTitle"] = "Taux de TVA";
                        }
                        if (row["SubTotalInclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalInclVATTitle"] = "SubTotal(incl. TVA)";
                        }
                        if (row["SubTotalExclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalExclVATTitle"] = "SubTotal(excl. TVA)";
                        }
                        if (row["VATSubTotalTitle"].ToString().Trim() == "")
                        {
                            row["VATSubTotalTitle"] = "TVA Subtotal";
                        }
                        if (row["OrderDateTitle"].ToString().Trim() == "")
                        {
                            row["OrderDateTitle"] = "Order Date";
                        }
                        if (row["OrderNoTitle"].ToString().Trim() == "")
                        {
                            row["OrderNoTitle"] = "Order #";
                        }
                        if (row["InvDateTitle"].ToString().Trim() == "")
                        {
                            row["InvDateTitle"] = "Invoice Date";
                        }
                        if (row["DeliveryTitle"].ToString().Trim() == "")
                        {
                            row["DeliveryTitle"] = "Delivery";
                        }
                        if (row["ShippingChargeTitle"].ToString().Trim() == "")
                        {
                            row["ShippingChargeTitle"] = "Shipping Charge";
                        }
                        if (row["GiftWrapTitle"].ToString().Trim() == "")
                        {
                            row["GiftWrapTitle"] = "Gift Wrap";
                        }
                        if (row["PromotionsTitle"].ToString().Trim() == "")
                        {
                            row["PromotionsTitle"] = "Promotions";
                        }
                    }
                    else if (row["marketplaceid"].ToString().Trim() == "A1RKKUPIHCS9HS")
                    {
                        // Rows with this id get Spanish default labels for every label column.
                        if (row["UnitPriceExclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceExclVATTitle"] = "Precio unitario (excl. IVA)";
                        }
                        if (row["UnitPriceInclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceInclVATTitle"] = "Precio unitario (incl. IVA)";
                        }
                        if (row["VATRateTitle"].ToString().Trim() == "")
                        {
                            row["VATRateTitle"] = "Tasa de IVA";
                        }
                        if (row["SubTotalInclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalInclVATTitle"] = "SubTotal(incl. IVA)";
                        }
                        if (row["SubTotalExclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalExclVATTitle"] = "SubTotal(excl. IVA)";
                        }
                        if (row["VATSubTotalTitle"].ToString().Trim() == "")
                        {
                            row["VATSubTotalTitle"] = "IVA SubTotal";
                        }
                        if (row["OrderDateTitle"].ToString().Trim() == "")
                        {
                            row["OrderDateTitle"] = "Fecha del pedido";
                        }
                        if (row["OrderNoTitle"].ToString().Trim() == "")
                        {
                            row["OrderNoTitle"] = "Orden #";
                        }
                        if (row["InvDateTitle"].ToString().Trim() == "")
                        {
                            row["InvDateTitle"] = "Fecha de la factura";
                        }
                        if (row["DeliveryTitle"].ToString().Trim() == "")
                        {
                            row["DeliveryTitle"] = "Entrega";
                        }
                        if (row["ShippingChargeTitle"].ToString().Trim() == "")
                        {
                            row["ShippingChargeTitle"] = "Gastos de envío";
                        }
                        if (row["GiftWrapTitle"].ToString().Trim() == "")
                        {
                            row["GiftWrapTitle"] = "Regalo";
                        }
                        if (row["PromotionsTitle"].ToString().Trim() == "")
                        {
                            row["PromotionsTitle"] = "Promociones";
                        }
                    }
                    else if (row["marketplaceid"].ToString().Trim() == "APJ6JRA9NG5V4")
                    {
                        // Rows with this id get Italian default labels for every label column.
                        if (row["UnitPriceExclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceExclVATTitle"] = "Prezzo unitario(excl. IVA)";
                        }
                        if (row["UnitPriceInclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceInclVATTitle"] = "Prezzo unitario (incl. IVA)";
                        }
                        if (row["VATRateTitle"].ToString().Trim() == "")
                        {
                            row["VATRateTitle"] = "Aliquota IVA";
                        }
                        if (row["SubTotalInclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalInclVATTitle"] = "SubTotal(incl. IVA)";
                        }
                        if (row["SubTotalExclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalExclVATTitle"] = "SubTotale(escl. IVA)";
                        }
                        if (row["VATSubTotalTitle"].ToString().Trim() == "")
                        {
                            row["VATSubTotalTitle"] = "Subtotale IVA";
                        }
                        if (row["OrderDateTitle"].ToString().Trim() == "")
                        {
                            row["OrderDateTitle"] = "Data ordine";
                        }
                        if (row["OrderNoTitle"].ToString().Trim() == "")
                        {
                            row["OrderNoTitle"] = "Ordine #";
                        }
                        if (row["InvDateTitle"].ToString().Trim() == "")
                        {
                            row["InvDateTitle"] = "Data fattura";
                        }
                        if (row["DeliveryTitle"].ToString().Trim() == "")
                        {
                            row["DeliveryTitle"] = "Consegna";
                        }
                        if (row["ShippingChargeTitle"].ToString().Trim() == "")
                        {
                            row["ShippingChargeTitle"] = "Spese di spedizione";
                        }
                        if (row["GiftWrapTitle"].ToString().Trim() == "")
                        {
                            row["GiftWrapTitle"] = "Regalo";
                        }
                        if (row["PromotionsTitle"].ToString().Trim() == "")
                        {
                            row["PromotionsTitle"] = "Promozioni";
                        }
                    }
                    else
                    {
                        // Any other id gets English defaults. A null id is included, since a
                        // DBNull value prints as an empty string.
                        if (row["UnitPriceExclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceExclVATTitle"] = "Unit Price(excl.VAT)";
                        }
                        if (row["UnitPriceInclVATTitle"].ToString().Trim() == "")
                        {
                            row["UnitPriceInclVATTitle"] = "Unit Price(incl.VAT)";
                        }
                        if (row["VATRateTitle"].ToString().Trim() == "")
                        {
                            row["VATRateTitle"] = "VAT Rate";
                        }
                        if (row["SubTotalInclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalInclVATTitle"] = "SubTotal(incl.VAT)";
                        }
                        if (row["SubTotalExclVATTitle"].ToString().Trim() == "")
                        {
                            row["SubTotalExclVATTitle"] = "SubTotal(excl.VAT)";
                        }
                        if (row["VATSubTotalTitle"].ToString().Trim() == "")
                        {
                            row["VATSubTotalTitle"] = "VAT SubTotal";
                        }
                        if (row["OrderDateTitle"].ToString().Trim() == "")
                        {
                            row["OrderDateTitle"] = "Order Date";
                        }
                        if (row["OrderNoTitle"].ToString().Trim() == "")
                        {
                            row["OrderNoTitle"] = "Order #";
                        }
                        if (row["InvDateTitle"].ToString().Trim() == "")
                        {
                            row["InvDateTitle"] = "Invoice Date";
                        }
                        if (row["DeliveryTitle"].ToString().Trim() == "")
                        {
                            row["DeliveryTitle"] = "Delivery";
                        }
                        if (row["ShippingChargeTitle"].ToString().Trim() == "")
                        {
                            row["ShippingChargeTitle"] = "Shipping Charge";
                        }
                        if (row["GiftWrapTitle"].ToString().Trim() == "")
                        {
                            row["GiftWrapTitle"] = "Gift Wrap";
                        }
                        if (row["PromotionsTitle"].ToString().Trim() == "")
                        {
                            row["PromotionsTitle"] = "Promotions";
                        }
                    }
                }
            }
                   

            // Returns the second result set when a refresh took place, otherwise the first, with
            // its header rows changed in place by the loop above.
            return ds;
        }
    }
}
