/*
 * Serializable shapes for the startup reply. JsonUtility fills them by matching field names to the
 * reply's keys, so renaming a field breaks that mapping.
 */
using System;
using UnityEngine;

[Serializable]
public class InitializeOnlineData
{
    public ServerStatus server_status;
    public ServerReturnValues return_values;
}

[Serializable]
public class ServerReturnValues
{
    public VersionCheck version_check;
    public string name = string.Empty;
    /// <summary>
    /// Read by both the coin pack and the custom pack price fetchers.
    /// </summary>
    public ItemPrices item_prices;
    public string net_check_url = string.Empty;
    /// <summary>
    /// Sent back as player_id by the stats and name requests.
    /// </summary>
    public int player_id;
    /// <summary>
    /// Passed to CountDownTimer.SetSeverCurrentTime.
    /// </summary>
    public double unix_timestamp;
}

[Serializable]
public class ItemPrices
{
    public int small_pack_price;
    public int medium_pack_price;
    public int large_pack_price;
    public int xlarge_pack_price;
    public int xxlarge_pack_price;
    public string off_text = string.Empty;
    public string small_pack_title = "0";
    public string medium_pack_title = "0";
    public string large_pack_title = "0";
    public string xlarge_pack_title = "0";
    public string xxlarge_pack_title = "0";

    public int custumpack_coin_amount;
    public int custompack_pack_price;
    public double custumpack_expire_date;
    public string custumpack_optional_text = string.Empty;
}
