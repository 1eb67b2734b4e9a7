/*
 * Turns ad-platform status codes into display text. ServingStatusHtml maps a status to a colored
 * HTML font tag: the visible label comes from ResourceConfigHelper, and the tooltip comes from
 * ServingStatusDesc, an upper-cased lookup of English explanations. KeywordTextReplaceChinese
 * separately rewrites targeting-expression tokens into Chinese labels. All methods are static and
 * keep no state between calls.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Common
{
   public static class AdvertExtendHelper
    {
       
        /// <summary>
        /// Matching ignores case and surrounding whitespace because the switch tests a trimmed,
        /// upper-cased copy, but the original string is what gets passed on. A status that matches
        /// no case is returned unchanged, not wrapped in HTML. A null status throws at Trim.
        /// </summary>
        public static string ServingStatusHtml(this string servingStatus)
        {
            // For " paused " the switch hits PAUSED. ServingStatusDesc upper-cases without
            // trimming, so it finds no " PAUSED " key and the tooltip falls back to the raw "
            // paused ".
            switch (servingStatus.Trim().ToUpper())
            {
                case "AD_STATUS_LIVE":
                case "CAMPAIGN_STATUS_ENABLED":
                case "AD_GROUP_STATUS_ENABLED":
                case "RUNNING":
                case "TARGETING_CLAUSE_STATUS_LIVE":
                    // Live and enabled states share the green class; the label text is the
                    // resource entry and the title attribute carries the English description.
                    servingStatus = string.Format("<font class='green' title=\"{0}\">"+ ResourceConfigHelper.GetResourceConfig("ongoing") + "</font>",ServingStatusDesc(servingStatus));
                    break;
                case "CAMPAIGN_PAUSED":
                case "AD_GROUP_PAUSED":
                case "AD_PAUSED":
                case "PAUSED":
                case "TARGETING_CLAUSE_PAUSED":
                    // Paused states use an inline dark color instead of a CSS class.
                    servingStatus = string.Format("<font style='color:rgb(17, 17, 17)' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("Paused") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "AD_ARCHIVED":
                case "CAMPAIGN_ARCHIVED":
                case "AD_GROUP_ARCHIVED":
                case "ADVERTISER_ARCHIVED":
                case "TARGETING_CLAUSE_ARCHIVED":
                    // Archived states use a grey inline color, the same one the ended case uses.
                    servingStatus = string.Format("<font  style='color:rgb(118, 118, 118)' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("Archived") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "CAMPAIGN_INCOMPLETE":
                case "AD_GROUP_INCOMPLETE":
                    servingStatus = string.Format("<font class='red' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("Incomplete") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "PENDING_START_DATE":
                    // A pending start date is styled green, like the live states, but with its own
                    // resource label.
                    servingStatus = string.Format("<font class='green' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("ArchPendingived") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "AD_POLICING_SUSPENDED":
                case "ENDED":
                    servingStatus = string.Format("<font  style='color:rgb(118, 118, 118)' title='{0}'>" + ResourceConfigHelper.GetResourceConfig("Ended") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "CAMPAIGN_OUT_OF_BUDGET":
                case "ACCOUNT_OUT_OF_BUDGET":
                case "PORTFOLIO_OUT_OF_BUDGET":
                case "OUTOFBUDGET":
                    // All four budget-exhaustion codes collapse to one yellow over-budget label.
                    // For OUTOFBUDGET the tooltip lookup finds no entry and shows the code itself.
                    servingStatus = string.Format("<font class='yellow' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("OverBudget") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "ADVERTISER_PAYMENT_FAILURE":
                    servingStatus = string.Format("<font class='red' title=\"{0}\">"+ ResourceConfigHelper.GetResourceConfig("PaymentFailure") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "PORTFOLIO_ENDED":
                case "PORTFOLIO_PENDING_START_DATE":
                    // Both portfolio codes share one yellow label; PORTFOLIO_PENDING_START_DATE
                    // has no description entry, so its tooltip is the code.
                    servingStatus = string.Format("<font class='yellow' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("PortfolioEnded") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "AD_POLICING_PENDING_REVIEW":
                    servingStatus = string.Format("<font  style='color:rgb(196, 85, 0)' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("POLICING_PENDING_REVIEW") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "INELIGIBLE":
                    servingStatus = string.Format("<font class='red' title=\"{0}\">" + ResourceConfigHelper.GetResourceConfig("INELIGIBLE") + "</font>", ServingStatusDesc(servingStatus));
                    break;
                case "NOT_BUYABLE":
                    // Here the visible label is the status string itself, in its original casing
                    // and spacing, instead of a resource lookup.
                    servingStatus = string.Format("<font class='red' title=\"{0}\">{1}</font>", ServingStatusDesc(servingStatus),servingStatus);
                    break;
                case "MISSING_DECORATION":
                case "AD_GROUP_POLICING_CREATIVE_REJECTED":
                case "REJECTED":
                case "LANDINGPAGENOTAVAILABLE":
                case "MISSING_IMAGE":
                    // These rejection and missing-content codes reuse the same red raw-code
                    // rendering as NOT_BUYABLE.
                    servingStatus = string.Format("<font class='red' title=\"{0}\">{1}</font>", ServingStatusDesc(servingStatus),servingStatus);
                    break;
            }
            // Returns either the built HTML or, for unmatched input, the argument as passed in.
            return servingStatus;
        }

        /// <summary>
        /// Lookup ignores case because every key is upper-case and the argument is upper-cased.
        /// Unknown codes come back unchanged: "campaign_paused" yields "Campaign's status is
        /// PAUSED.", while "FOO" yields "FOO".
        /// </summary>
        public static string ServingStatusDesc(string key)
        {
            // The table is rebuilt on every call. Keys must stay distinct, since a duplicate Add
            // throws ArgumentException and would make every lookup fail.
            Dictionary<string, string> desc = new Dictionary<string, string>();
            desc.Add("STATUS_UNAVAILABLE", "Eligibility status is null or the corresponding status reason can't be found.");
            desc.Add("ADVERTISER_STATUS_ENABLED", "Advertiser's status is ENABLED.");
            desc.Add("ADVERTISER_PAUSED", "Advertiser's status is PAUSED");
            desc.Add("ACCOUNT_OUT_OF_BUDGET", "Total ad-spend for the day across all of your campaigns has reached your Account Daily Budget Cap threshold. Your account level budget governs how much you spend per day across all of your campaigns.");
            desc.Add("CAMPAIGN_STATUS_ENABLED", "Campaign's status is ENABLED.");
            desc.Add("CAMPAIGN_PAUSED", "Campaign's status is PAUSED.");
            desc.Add("CAMPAIGN_ARCHIVED", "Campaign's status is ARCHIVED");
            desc.Add("PENDING_START_DATE", "Campaign's start date is in the future and has not started yet.");
            desc.Add("CAMPAIGN_INCOMPLETE", "Campaign's does not contain any ads or keywords.");

            desc.Add("CAMPAIGN_OUT_OF_BUDGET", "Campaign's daily budget has been exceeded.");
            desc.Add("PORTFOLIO_PAUSED", "The associated portfolio is paused.");
            desc.Add("PORTFOLIO_ARCHIVED", "The associated portfolio is archived.");
            desc.Add("PORTFOLIO_OUT_OF_BUDGET", "The maximum budget cap at the portfolio level has been reached.");
            desc.Add("PORTFOLIO_ENDED", "The portfolio's end date is in the past.");
            desc.Add("AD_GROUP_STATUS_ENABLED", "Ad group's status is ENABLED.");
            desc.Add("AD_GROUP_PAUSED", "Ad group's status is PAUSED.");
            desc.Add("AD_GROUP_ARCHIVED", "Ad group's status is ARCHIVED.");
            desc.Add("AD_GROUP_INCOMPLETE", "Ad group does not contain at least one keyword and one ad.");
            desc.Add("AD_GROUP_LOW_BID", "Maximum bid of ad group is less than the minimum allowed bid in its marketplace.");
            desc.Add("AD_STATUS_LIVE", "Ad's status is ENABLED.");
            desc.Add("AD_PAUSED", "Ad's status is PAUSED.");
            desc.Add("AD_ARCHIVED", "Ad's status is ARCHIVED.");
            desc.Add("MISSING_IMAGE", "Ad offer does not have Item decoration, or Item decoration doesn't have a product page.");
            desc.Add("MISSING_DECORATION", "Ad is not servable. Please check status in Amazon Ads UI (Seller Central/Advertising Console) for additional details.");
            desc.Add("NOT_BUYABLE", "Ad offer does not have decoration or buyability data.");
            desc.Add("NOT_IN_BUYBOX", "This field is no longer supported.");
            desc.Add("OUT_OF_STOCK", "Ad offer is out of stock.");
            desc.Add("TARGETING_CLAUSE_STATUS_LIVE", "Keyword status is ENABLED.");
            desc.Add("TARGETING_CLAUSE_POLICING_SUSPENDED", "Keyword is suspended because of a policing reason.");
            desc.Add("TARGETING_CLAUSE_PAUSED", "Keyword status is PAUSED.");
            desc.Add("TARGETING_CLAUSE_ARCHIVED", "Keyword status is ARCHIVED.");
            desc.Add("TARGETING_CLAUSE_BLOCKED", "Keyword is blocked and not eligible for advertising.");
            desc.Add("NO_INVENTORY", "Ad offer is ineligible because inventory was removed.");
            desc.Add("PENDING_REVIEW", "The campaign is pending review with moderation.");
            desc.Add("READY", "The campaign is scheduled and ready to run (startDate set in future, but passed moderation).");
            desc.Add("SCHEDULED", "Transitive state between ready and running.");
            desc.Add("RUNNING", "The campaign is running.");
            desc.Add("PAUSED", "The campaign state was set to PAUSED by the user.");
            desc.Add("REJECTED", "The campaign has been rejected by moderation process.");
            desc.Add("ENDED", "The campaign has passed end date.");
            desc.Add("BILLING_ERROR", "The campaign has been stopped because of billing error.");
            desc.Add("ASIN_NOT_BUYABLE", "Associated ASIN is not buyable.");
            desc.Add("LANDING_PAGE_NOT_AVAILABLE", "The associated landing page is no longer available or valid (must have at least 3 eligible ASINs)");
            desc.Add("OUT_OF_BUDGET", "The campaign has run out of budget.");
            // The argument is upper-cased but not trimmed, so surrounding spaces defeat the match;
            // a null key throws here.
            if (desc.ContainsKey(key.ToUpper()))
            {
                return desc[key.ToUpper()];
            }
            else
                return key;
        }



        /// <summary>
        /// Each Replace is ordinal and case-sensitive and runs on the previous result, so only
        /// exact token spellings are rewritten and all other text passes through. For example,
        /// "lookback=30" becomes the Chinese look-back label followed by "30". A null argument
        /// throws.
        /// </summary>
        public static string KeywordTextReplaceChinese(string keywordtext)
        {
            // Key=value prefixes are replaced including the "=", so the label's colon takes its
            // place; bare tokens such as exactProduct are replaced whole. No token is a substring
            // of another and no label contains a later token, so the order of the chain does not
            // change the result.
            keywordtext = keywordtext.Replace("audienceSameAs=", "受众:")
                .Replace("lookback=", "回溯期:")
                .Replace("asinCategorySameAs=", "分类:")
                .Replace("exactProduct", "您推广的商品")


                .Replace("similarProduct", "与您推广商品类似的商品")
                .Replace("queryHighRelMatches", "紧密匹配")
                .Replace("asinSubstituteRelated", "同类商品")

                .Replace("queryBroadRelMatches", "宽泛匹配")
                .Replace("asinAccessoryRelated", "关联商品")
                ;
            return keywordtext;
        }
    }
}
