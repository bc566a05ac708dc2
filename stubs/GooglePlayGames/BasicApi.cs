// Stand-in for the Play Games BasicApi and saved-game types: saved games are switched off in the game, so every request answers a failure.
using System;

namespace GooglePlayGames.BasicApi {
	public enum DataSource { ReadCacheOrNetwork }

	public enum ConflictResolutionStrategy { UseLongestPlaytime }

	public class PlayGamesClientConfiguration {
		public class Builder {
			/// <summary>
			/// The builder records nothing, so Build gives the same empty configuration with or
			/// without saved games.
			/// </summary>
			public Builder EnableSavedGames () {
				return this;
			}

			public PlayGamesClientConfiguration Build () {
				return new PlayGamesClientConfiguration ();
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame {
	public enum SavedGameRequestStatus { Success, InternalError }

	public enum SelectUIStatus { SavedGameSelected, InternalError }

	public interface ISavedGameMetadata {
		string Filename { get; }
	}

	public class SavedGameMetadataUpdate {
		public class Builder {
			public Builder WithUpdatedPlayedTime (TimeSpan newPlayedTime) {
				return this;
			}

			public Builder WithUpdatedDescription (string description) {
				return this;
			}

			public Builder WithUpdatedPngCoverImage (byte[] newPngCoverImage) {
				return this;
			}

			public SavedGameMetadataUpdate Build () {
				return new SavedGameMetadataUpdate ();
			}
		}
	}

	public interface ISavedGameClient {
		void OpenWithAutomaticConflictResolution (string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

		void ReadBinaryData (ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);

		void ShowSelectSavedGameUI (string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);

		void CommitUpdate (ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
	}

	/// <summary>
	/// Each request calls back at once, inside the call, with InternalError and null; the Play
	/// Games client would instead answer after its request or UI completes.
	/// </summary>
	internal class NoSavedGameClient : ISavedGameClient {
		public void OpenWithAutomaticConflictResolution (string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
			callback (SavedGameRequestStatus.InternalError, null);
		}

		public void ReadBinaryData (ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback) {
			completedCallback (SavedGameRequestStatus.InternalError, null);
		}

		public void ShowSelectSavedGameUI (string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback) {
			callback (SelectUIStatus.InternalError, null);
		}

		public void CommitUpdate (ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback) {
			callback (SavedGameRequestStatus.InternalError, null);
		}
	}
}
