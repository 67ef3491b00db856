/// <summary>
/// Hears how a social post went.
/// </summary>
public interface SocialControllerInterface
{
	void authorizationFailed();

	void postSuccess();

	void postCanceled();

	void postFailed();
}
