/*
 * Asks the backend for the coin balance under command "hc_balance" and, on success, reads the
 * result as an integer and stores it through BalanceHelper.
 */
using FendeNor.Utils;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public class GetBalanceCommand : Command
    {
        public GetBalanceCommand() : base("hc_balance")
        {
        }

        public override void ProcessReply(CommandReply reply)
        {
            // A failed reply leaves the stored balance unchanged.
            if (reply.Success)
            {
                var amount = reply.Result.AsInt;
                LogManager.Debug(
                    LogTags.COINS,
                    "GetBalanceCommand > Balance Update:{0} Coins",
                    amount
                );
                DataHelpers.BalanceHelper.SetBalance(amount, true);
            }
        }
    }
}
